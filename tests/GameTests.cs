/*
 * Drives the game through Program.Run with the same words standard input would give, then checks
 * what Loop, Time and the components hold. The constructor resets time scale and axes and reloads
 * the menu, so each test starts there, while Time.time keeps counting across tests. Some tests
 * first strip objects from Loop.objects so only the ones under test act.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class GameTests
{
	public GameTests()
	{
		Time.timeScale = 1;
		Input.axes.Clear();
		Program.Open();
	}

	static void Run(string line) => Program.Run(line);
	/// <summary>
	/// Takes the newest object with that name, and throws if there is none.
	/// </summary>
	static T Get<T>(string name) => Loop.objects.Last(o => o.name == name).GetComponent<T>();

	[Fact]
	public void MenuButtonsOpenSolo()
	{
		// Its button has no listener, so the click does nothing and the scene stays "menu".
		Loop.Add(new GameObject("empty").AddComponent<UnityEngine.UI.Button>().gameObject.AddComponent<switch_scenes>().gameObject);
		Run("click empty");
		Assert.Equal("menu", Loop.scene);
		Run("click play");
		Assert.Equal("solo", Loop.scene);
		Program.Open();
		Run("click solo");
		Assert.Equal("solo", Loop.scene);
	}

	[Fact]
	public void MapLaysRocksAndFloors()
	{
		Run("click solo");
		var blocks = Loop.objects.Where(o => o.name.EndsWith("(Clone)")).Select(o => o.transform.position).ToList();
		// The 4 by 4 map gives 16 distinct cells, with 3 rocks at y=1 and 13 floors at y=0, so
		// each cell holds exactly one block.
		Assert.Equal((16, 3, 13), (blocks.Select(p => (p.x, p.z)).Distinct().Count(), blocks.Count(p => p.y == 1), blocks.Count(p => p.y == 0)));
	}

	[Fact]
	public void PlayerJumpsTurnsAndRuns()
	{
		Run("click solo");
		Loop.objects.RemoveAll(o => o.name is not ("player" or "head"));
		Run("jump 1");
		Assert.True(Get<AudioSource>("player").plays == 1 && Get<Rigidbody>("player").velocity.y > 5);
		Run("H=1 18 H=0 V=1 50");
		var player = Get<Transform>("player");
		Assert.Equal("(90.00, 3.00, 1.00)", new Vector3(player.eulerAngles.y, player.position.x, player.position.z).ToString());
		Assert.True(Get<Animator>("player").bools["Run"]);
		Run("V=0 1");
		Assert.False(Get<Animator>("player").bools["Run"]);
	}

	[Fact]
	public void CameraFacesPlayer()
	{
		Run("click solo 1");
		var camera = Get<Transform>("camera").eulerAngles;
		// The camera at (-3,5,-3) and the player at (1,2,1) give a direction of (4,-3,4). That
		// makes a yaw of Atan2(4,4)=45 and a positive pitch, since the player is below.
		Assert.True(camera.x > 0 && camera.y == 45);
	}

	[Fact]
	public void DrakeDropsBombsFaster()
	{
		Run("click solo");
		Loop.objects.RemoveAll(o => o.name is "player" or "head");
		float CooldownAfter(int bombs)
		{
			for (int i = 0; i < 9000 && Loop.objects.Count(o => o.name == "bomb(Clone)") < bombs; i++) Run("1");
			return (float)typeof(drake).GetField("timeForNext", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Get<drake>("drake"));
		}
		Assert.Equal(0.99f, CooldownAfter(1));
		// The newest object is that bomb, spawned at the drake's height of 9 and fallen for at
		// most one frame.
		Assert.InRange(Loop.objects.Last().transform.position.y, 8.99f, 9);
		Assert.InRange(CooldownAfter(80), 0.24f, 0.2499f);
	}

	[Fact]
	public void BombOnHeadEndsRound()
	{
		Run("click solo");
		Loop.objects.RemoveAll(o => o.name == "drake");
		Object.Instantiate(new GameObject("bomb").AddComponent<Rigidbody>().gameObject, Get<Transform>("head").position + Vector3.up * 3, default);
		Run("100");
		Assert.Equal((true, 0f), (Get<Canvas>("end").gameObject.activeSelf, Time.timeScale));
		Run("click again");
		Assert.Equal(("solo", 1f), (Loop.scene, Time.timeScale));
		Get<characterController>("player").loose();
		Run("click back");
		Assert.Equal(("menu", 1f), (Loop.scene, Time.timeScale));
	}

	[Fact]
	public void MenuDecorationsMove()
	{
		Run("110");
		Assert.Equal("close", Get<Animator>("chest").trigger);
		Run("100");
		Assert.Equal("open", Get<Animator>("chest").trigger);
		Assert.Equal(Time.time * 0.5f, Get<Renderer>("water").material.offset.y);
		Get<WheelController>("wheel").isRotating = false;
		Run("10");
		// 220 frames have passed since the menu loaded (110+100+10), which is 4.4 s, so the coin
		// turns 45*4.4=198. The wheel stopped for the last 10 frames, so it turns 90*4.2=378.
		Assert.Equal("(0.00, 198.00, 378.00)", new Vector3(0, Get<Transform>("coin").eulerAngles.y, Get<Transform>("wheel").eulerAngles.z).ToString());
	}
}
