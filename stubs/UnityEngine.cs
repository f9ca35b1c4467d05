// Stand-in for the Unity engine, which these machines lack: the members the game's scripts call and the
// engine's own part that the example needs (the scene list and its loading, frames, the lifecycle,
// Invoke and coroutines). No physics and no renderer: the host sends the physics messages itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
	}

	public enum KeyCode { Escape }

	public class Object
	{
		public virtual string name { get; set; }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var source = (GameObject)original;
			var copy = source.Copy(source.name + "(Clone)", null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.Shown(copy);
			return copy;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }
		internal readonly List<Component> components = new();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			activeSelf = value;
			if (was == activeInHierarchy || Engine.building) return;
			if (value) Engine.Shown(this);
			else Engine.waiting.RemoveAll(w => w.routine != null && !w.owner.gameObject.activeInHierarchy);
		}

		/// <summary>
		/// Any string works as a tag and an unknown one gives null; Unity throws for a tag not
		/// defined in its tag manager.
		/// </summary>
		public static GameObject FindWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);

		public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);

		/// <summary>
		/// A message no component answers is dropped silently; Unity's default SendMessage logs an
		/// error when there is no receiver.
		/// </summary>
		public void SendMessage(string methodName, object value)
		{
			foreach (var component in components.ToList()) Engine.Call(component, methodName, value);
		}

		internal GameObject Copy(string copyName, Transform parent)
		{
			var copy = new GameObject(copyName) { tag = tag, activeSelf = activeSelf };
			copy.transform.parent = parent;
			copy.transform.position = transform.position;
			copy.transform.rotation = transform.rotation;
			foreach (var component in components.Skip(1))
			{
				var clone = component.Clone(copy);
				copy.components.Add(clone);
			}
			foreach (var child in transform.children) child.gameObject.Copy(child.name, copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		internal bool awoken, started;

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		internal Component Clone(GameObject owner)
		{
			var clone = (Component)MemberwiseClone();
			clone.gameObject = owner;
			clone.awoken = clone.started = false;
			return clone;
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;
		internal readonly List<Transform> children = new();
		Transform parentTransform;

		public Transform parent
		{
			get => parentTransform;
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Transform GetChild(int index) => children[index];
	}

	public class MonoBehaviour : Component
	{
		public void StartCoroutine(IEnumerator routine) => Engine.Resume(new Engine.Waiting { owner = this, routine = routine });

		public void Invoke(string methodName, float time) => Engine.waiting.Add(new Engine.Waiting { owner = this, method = methodName, left = time });

		public static void print(object message) => Debug.Log(message);
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Collider : Component { }

	public class Collision
	{
		public GameObject gameObject;
	}

	public class Animation : Component
	{
		string clip;
		/// <summary>
		/// The last clip named here counts as playing for good; in Unity a clip that doesn't loop
		/// stops playing at its end.
		/// </summary>
		public void Play(string animation) { clip = animation; }
		public bool IsPlaying(string animation) => clip == animation;
	}

	public class NavMeshAgent : Component
	{
		/// <summary>
		/// Setting a destination moves nothing here, where Unity's agent would start walking there.
		/// </summary>
		public Vector3 destination;
	}

	public class AudioClip : Object { }

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Time
	{
		public static float timeScale = 1;
		/// <summary>
		/// Each frame lasts a fixed 0.02 s scaled by timeScale; Unity's deltaTime is the measured
		/// time of the last frame.
		/// </summary>
		public static float deltaTime => Engine.frame * timeScale;
	}

	public static class Input
	{
		internal static KeyCode? pressed;
		public static bool GetKeyDown(KeyCode key) => pressed == key;
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in memory until Reset; Unity keeps them on disk between runs.
		/// </summary>
		static readonly Dictionary<string, object> values = new();
		public static int GetInt(string key) => values.TryGetValue(key, out var value) && value is int number ? number : 0;
		public static void SetInt(string key, int value) => values[key] = value;
		public static string GetString(string key) => values.TryGetValue(key, out var value) && value is string text ? text : "";
		public static void SetString(string key, string value) => values[key] = value;
		public static void DeleteAll() => values.Clear();
	}

	public static class Application
	{
		public static string bundleIdentifier = "com.example.driving";
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }

		public static void LoadLevel(string name)
		{
			int index = Engine.scenes.FindIndex(scene => scene.name == name);
			if (index < 0) Console.WriteLine("Error: scene '" + name + "' is not in the build settings");
			else Engine.next = index;
		}

		public static void Quit()
		{
			Console.WriteLine("Application: quit");
			Engine.quit = true;
		}

		public static void OpenURL(string url) => Console.WriteLine("Application: open " + url);
	}

	/// <summary>
	/// The engine's own part: the scenes in build order, the current scene's objects, and frames.
	/// </summary>
	public static class Engine
	{
		public const float frame = 0.02f;
		public static readonly List<(string name, Action build)> scenes = new();
		public static List<GameObject> objects = new();
		public static bool quit;
		internal static int next = -1;
		internal static bool building;
		internal static readonly List<Waiting> waiting = new();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new();

		internal class Waiting
		{
			public MonoBehaviour owner;
			public IEnumerator routine;
			public string method;
			public float left;
		}

		/// <summary>Clears what the engine and the stand-ins keep between scenes.</summary>
		public static void Reset()
		{
			PlayerPrefs.DeleteAll();
			Time.timeScale = 1;
			AudioListener.volume = 1;
			ChartboostSDK.Chartboost.cached.Clear();
			Store.paid = false;
			quit = false;
		}

		public static void Load(int index)
		{
			next = -1;
			waiting.Clear();
			objects = new List<GameObject>();
			Application.loadedLevel = index;
			Application.loadedLevelName = scenes[index].name;
			building = true;
			scenes[index].build();
			building = false;
			foreach (var o in objects.ToList())
				if (o.activeInHierarchy) Enable(o, false);
			Step(null);
		}

		/// <summary>One frame: Start and Update, then Invoke and coroutines in scaled time, then a pending load.</summary>
		public static void Frame()
		{
			Step("Update");
			foreach (var w in waiting.ToList())
			{
				if ((w.left -= Time.deltaTime) > 0.0001f || !waiting.Remove(w)) continue;
				if (w.method != null) Call(w.owner, w.method);
				else Resume(w);
			}
			Input.pressed = null;
			if (next >= 0) Load(next);
		}

		public static void Press(KeyCode key)
		{
			Input.pressed = key;
			Frame();
		}

		static void Step(string method)
		{
			foreach (var o in objects.ToList())
				foreach (var c in o.components.ToList())
				{
					if (!o.activeInHierarchy) break;
					if (!c.started) { c.started = true; Call(c, "Start"); }
					if (method != null) Call(c, method);
				}
		}

		internal static void Resume(Waiting w)
		{
			if (!w.routine.MoveNext()) return;
			w.left = (w.routine.Current as WaitForSeconds)?.seconds ?? 0;
			waiting.Add(w);
		}

		static void Enable(GameObject o, bool again)
		{
			foreach (var c in o.components.ToList())
			{
				if (c.awoken && !again) continue;
				if (!c.awoken) { c.awoken = true; Call(c, "Awake"); }
				Call(c, "OnEnable");
			}
		}

		internal static void Shown(GameObject o)
		{
			if (building || !o.activeInHierarchy) return;
			Enable(o, true);
			foreach (var child in o.transform.children.ToList()) Shown(child.gameObject);
		}

		/// <summary>Calls a script's method by name, private ones too; like Unity, logs what it throws.</summary>
		internal static void Call(Component c, string method, object value = null)
		{
			if (!methods.TryGetValue((c.GetType(), method), out var m))
				methods[(c.GetType(), method)] = m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try { m?.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value }); }
			catch (TargetInvocationException e) { Console.WriteLine(e.InnerException); }
		}
	}
}
