// The editor's and the engine's part: builds the scenes, then runs the lines of standard input (see README).
using System.Collections.Generic;
using static System.Console;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// Objects made during one Build gather here and reach Loop only at its end. That way every
	/// reference written by Set is in place before Awake and Start run. The list is cleared after
	/// each build.
	/// </summary>
	static List<GameObject> built = new();

	public static void Main()
	{
		Open();
		// Print is the loop's step, so the state is written once after every input line, however
		// many frames that line ran.
		for (string line; (line = ReadLine()) != null; Print())
			Run(line);
	}

	public static void Open()
	{
		Loop.scenes = new[] { "menu", "solo" };
		Loop.builder = Build;
		UnityEngine.SceneManagement.SceneManager.LoadScene(0);
	}

	/// <summary>
	/// Words act left to right. A number runs that many frames of 0.02 s each, "H=1" or "V=-1" sets
	/// an axis (any letter but H means Vertical), and "jump" presses space. "click name" takes the
	/// next word as the name, and a missing, inactive or listenerless button does nothing. For
	/// example "H=1 18" holds Horizontal at 1 for 18 frames, 0.36 s at time scale 1.
	/// </summary>
	public static void Run(string line)
	{
		var words = line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
		for (int i = 0; i < words.Length; i++)
		{
			var word = words[i];
			if (int.TryParse(word, out int frames))
				for (int f = 0; f < frames; f++) Loop.Frame(0.02f);
			else if (word.IndexOf('=') == 1)
				Input.axes[word[0] == 'H' ? "Horizontal" : "Vertical"] = float.Parse(word[2..]);
			else if (word == "jump")
				Input.space = true;
			else if (word == "click" && ++i < words.Length)
				Loop.objects.FirstOrDefault(o => o.name == words[i] && o.activeInHierarchy)?.GetComponent<Button>()?.onClick.listeners?.Invoke();
		}
	}

	static void Print()
	{
		WriteLine($"{Loop.scene} t={Time.time:F2} timeScale={Time.timeScale}");
		foreach (var o in Loop.objects.Where(o => o.activeInHierarchy))
		{
			var anim = o.GetComponent<Animator>();
			WriteLine($"  {o.name} {o.transform.position} rot={o.transform.eulerAngles}"
				+ (anim == null ? "" : $" {string.Join(" ", anim.bools)} trigger={anim.trigger}")
				+ (o.GetComponent<AudioSource>() is { } sound ? $" plays={sound.plays}" : "")
				+ (o.GetComponent<Renderer>() is { } look ? $" offset={(Vector3)look.material.offset}" : ""));
		}
	}

	/// <summary>
	/// The coordinates are local to parent, and the object waits in built until Build ends.
	/// </summary>
	static T Make<T>(string name, float x = 0, float y = 0, float z = 0, Transform parent = null) where T : Component, new()
	{
		var go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, z);
		built.Add(go);
		return go.AddComponent<T>();
	}

	/// <summary>
	/// Writes a non-public instance field by reflection. A misspelled field makes GetField return
	/// null, and SetValue then throws.
	/// </summary>
	static void Set(object script, string field, object value) =>
		script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, value);

	/// <summary>
	/// Loop.Load calls this with each scene name, and every name but "menu" builds the solo scene.
	/// </summary>
	static void Build(string scene)
	{
		if (scene == "menu")
		{
			Make<Button>("solo").onClick.AddListener(Make<sceneManager>("menu").launchSolo);
			Make<Button>("play").gameObject.AddComponent<switch_scenes>().sceneName = "solo";
			Make<Animator>("chest").gameObject.AddComponent<ChestDemo>();
			var wheel = Make<WheelController>("wheel");
			(wheel.rotateDirection, wheel.rotateSpeed, wheel.isRotating) = (new Vector3(0, 0, 1), 90, true);
			Make<Rotator>("coin").speed = 45;
			Make<Renderer>("water").gameObject.AddComponent<MaterialMover>();
		}
		else
		{
			var map = Make<gameManager>("map");
			(map.xLength, map.zLength) = (4, 4);
			Set(map, "nbRock", 3);
			// These templates are never added to Loop, so only copies made from them appear in the
			// scene.
			Set(map, "floor", new GameObject("floor"));
			Set(map, "rock", new GameObject("rock"));
			var end = Make<Canvas>("end");
			// An inactive parent hides its children, so "click again" and "click back" find
			// nothing until this canvas is shown.
			end.gameObject.SetActive(false);
			Make<Button>("again", parent: end.transform).onClick.AddListener(map.playAgain);
			Make<Button>("back", parent: end.transform).onClick.AddListener(map.backMenu);
			var player = Make<characterController>("player", 1, 2, 1);
			player.gameObject.AddComponent<Rigidbody>();
			player.gameObject.AddComponent<Animator>();
			player.gameObject.AddComponent<AudioSource>();
			Set(player, "speed", 2f);
			Set(player, "jumpForce", 300f);
			Set(player, "canva", end);
			// It is parented one unit above the player, so its position follows the player's.
			Make<head>("head", 0, 1, 0, player.transform);
			Set(Make<camDeplacement>("camera", -3, 5, -3), "player", player.gameObject);
			var dragon = Make<drake>("drake", 2, 9, 2);
			Set(dragon, "bomb", new GameObject("bomb").AddComponent<Rigidbody>().gameObject);
			Set(dragon, "player", player.gameObject);
			Set(dragon, "gameManager", map);
		}
		built.ForEach(Loop.Add);
		built.Clear();
	}
}
