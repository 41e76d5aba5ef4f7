// Stand-in for the Unity engine (not on these machines): what src/ and the start call, kept plain.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using static System.MathF;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 up => new Vector3(0, 1);
		public float magnitude => Sqrt(x * x + y * y + z * z);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
		public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
		public static bool operator ==(Vector3 a, Vector3 b) => (a.x, a.y, a.z) == (b.x, b.y, b.z);
		public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
		public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
		public static Vector3 MoveTowards(Vector3 from, Vector3 to, float step) =>
			(to - from).magnitude <= step ? to : from + (to - from) * (step / (to - from).magnitude);
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 up => new Vector2(0, 1);
		public static Vector2 operator *(Vector2 a, float f) => new Vector2(a.x * f, a.y * f);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y);
	}

	public struct Quaternion { public static Quaternion identity; }
	public class SerializeField : System.Attribute { }

	public class Object
	{
		public string name;

		/// <summary>
		/// The rotation argument is ignored. Only the components after the Transform are copied,
		/// each by a shallow MemberwiseClone, and child objects are not copied, unlike Unity, which
		/// clones the whole hierarchy and applies the rotation.
		/// </summary>
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			var clone = new GameObject(original.name + "(Clone)");
			clone.transform.localPosition = position;
			clone.components.AddRange(original.components.Skip(1).Select(c => (Component)c.MemberwiseClone()));
			clone.components.ForEach(c => c.gameObject = clone);
			Loop.Add(clone);
			return clone;
		}
	}

	public class GameObject : Object
	{
		public List<Component> components = new();
		public bool activeSelf = true;
		public GameObject(string name) { this.name = name; AddComponent<Transform>(); }
		public Transform transform => (Transform)components[0];
		public bool activeInHierarchy => activeSelf && (transform.parent?.gameObject.activeInHierarchy ?? true);
		public void SetActive(bool value) => activeSelf = value;
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component
	{
		public void StartCoroutine(IEnumerator routine) => Loop.Resume(routine);
	}

	public class Transform : Component
	{
		public Transform parent;
		public Vector3 localPosition, eulerAngles;
		public void Rotate(Vector3 by) => eulerAngles += by;

		public Vector3 position
		{
			// Adds the parent's position without its rotation or scale, unlike Unity, which
			// applies the parent's full transform.
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}

		public void Translate(Vector3 v)
		{
			// Turns the move by yaw alone, unlike Unity's Translate, which uses the full rotation.
			float yaw = eulerAngles.y * PI / 180;
			position += new Vector3(v.x * Cos(yaw) + v.z * Sin(yaw), v.y, v.z * Cos(yaw) - v.x * Sin(yaw));
		}

		public void LookAt(Transform target)
		{
			var d = target.position - position;
			eulerAngles = new Vector3(-Atan2(d.y, new Vector3(d.x, 0, d.z).magnitude), Atan2(d.x, d.z)) * (180 / PI);
		}
	}

	public static class Time { public static float time, deltaTime, timeScale = 1; }
	public enum KeyCode { Space }

	public static class Input
	{
		public static Dictionary<string, float> axes = new();
		public static bool space;
		public static float GetAxis(string axis) => axes.GetValueOrDefault(axis);
		public static float GetAxisRaw(string axis) => GetAxis(axis);
		/// <summary>
		/// Ignores the key and returns the space flag, unlike Unity, which checks the given key.
		/// </summary>
		public static bool GetKeyDown(KeyCode key) => space;
	}

	public static class Random
	{
		static System.Random random = new();
		public static int Range(int min, int max) => random.Next(min, System.Math.Max(min, max));
	}

	public class Animator : Component
	{
		public Dictionary<string, bool> bools = new();
		public string trigger;
		public void SetBool(string name, bool value) => bools[name] = value;
		public void SetTrigger(string name) => trigger = name;
	}

	public class AudioSource : Component { public int plays; public void Play() => plays++; }
	public class Rigidbody : Component { public Vector3 velocity; public void AddForce(Vector3 force) => velocity += force * 0.02f; }
	public class Canvas : Component { }
	public class Renderer : Component { public Material material = new(); }
	public class Material { public Vector2 offset; public void SetTextureOffset(string name, Vector2 value) => offset = value; }
	public class WaitForSeconds { public float seconds; public WaitForSeconds(float seconds) => this.seconds = seconds; }
	public class Collision { }
	public static class Application { public static void LoadLevel(string name) => Loop.Load(name); }

	public static class Loop
	{
		public static string[] scenes;
		public static System.Action<string> builder;
		public static string scene;
		public static List<GameObject> objects = new();
		static List<(IEnumerator routine, float at)> waiting = new();

		public static void Add(GameObject go)
		{
			objects.Add(go);
			Send(go, "Awake");
			Send(go, "Start");
		}

		public static void Load(string name)
		{
			objects.Clear();
			waiting.Clear();
			builder(scene = name);
		}

		public static void Resume(IEnumerator routine)
		{
			if (routine.MoveNext())
				waiting.Add((routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
		}

		public static void Frame(float seconds)
		{
			Time.time += Time.deltaTime = seconds * Time.timeScale;
			foreach (var go in objects.ToList().Where(o => o.activeInHierarchy))
				Send(go, "Update");
			foreach (var due in waiting.Where(w => w.at <= Time.time).ToList())
			{
				waiting.Remove(due);
				Resume(due.routine);
			}
			foreach (var body in objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Rigidbody>()).ToList())
			{
				var (t, was) = (body.transform, body.transform.position);
				body.velocity.y -= 9.81f * Time.deltaTime;
				t.position = was + body.velocity * Time.deltaTime;
				var hit = objects.FirstOrDefault(o => o != body.gameObject && o.transform.parent != t && o.activeInHierarchy && Overlap(o.transform.position - t.position));
				if (hit == null) continue;
				(t.position, body.velocity) = (was, default);
				Send(body.gameObject, "OnCollisionEnter", new Collision());
				Send(hit, "OnCollisionEnter", new Collision());
			}
			Input.space = false;
		}

		static bool Overlap(Vector3 d) => Abs(d.x) < 1 && Abs(d.y) < 1 && Abs(d.z) < 1;

		/// <summary>
		/// Finds only non-public methods, unlike Unity, which also calls public Awake, Update and
		/// other messages.
		/// </summary>
		static void Send(GameObject go, string message, params object[] args)
		{
			foreach (var c in go.components.ToList())
				c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(c, args);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string name) => Loop.Load(name);
		public static void LoadScene(int buildIndex) => Loop.Load(Loop.scenes[buildIndex]);
	}
}

namespace UnityEngine.UI
{
	public class Button : Component { public ClickEvent onClick = new(); }

	public class ClickEvent
	{
		public System.Action listeners;
		public void AddListener(System.Action listener) => listeners += listener;
	}
}
