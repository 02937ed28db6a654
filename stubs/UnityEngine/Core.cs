// A plain stand-in for the Unity engine, not the engine: scene objects, scripts, frames,
// coroutines, time, input, saved values and levels, only as far as the game's scripts use them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		/// <summary>
		/// Destroy acts at once, removing the object or component immediately; Unity waits until
		/// the end of the current frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			obj.destroyed = true;
			if (obj is Component component)
				component.gameObject.components.Remove(component);
			else if (obj is GameObject go)
			{
				GameObject.scene.Remove(go);
				go.components.ForEach(c => c.destroyed = true);
				foreach (var child in go.transform.children.ToList())
					Destroy(child.gameObject);
			}
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return GameObject.scene.Where(go => go.activeSelf).SelectMany(go => go.components).OfType<T>().FirstOrDefault();
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public Transform transform { get; }
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		public void SetActive(bool value) { activeSelf = value; }

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public static GameObject Find(string name)
		{
			return scene.FirstOrDefault(go => go.activeSelf && go.name == name);
		}

		/// <summary>
		/// An unknown tag gives an empty array here; Unity throws for a tag that is not defined.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return scene.Where(go => go.activeSelf && go.tag == tag).ToArray();
		}

		/// <summary>
		/// A missing method is skipped silently here, while Unity's SendMessage by default logs an
		/// error when no script has it.
		/// </summary>
		public void SendMessage(string methodName, object value)
		{
			foreach (var script in components.OfType<MonoBehaviour>().ToList())
				script.Call(methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

		public T GetComponentInChildren<T>()
		{
			var own = GetComponent<T>();
			return own != null ? own : transform.children.Select(child => child.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;
		/// <summary>
		/// A plain field: setting it moves nothing, and a child's position does not follow its
		/// parent's as it does in Unity.
		/// </summary>
		public Transform parent;
		public Vector3 up => rotation * Vector3.up;
		internal IEnumerable<Transform> children => GameObject.scene.Where(go => go.transform.parent == this).Select(go => go.transform);

		public Transform FindChild(string name) { return children.FirstOrDefault(child => child.gameObject.name == name); }
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var coroutine = new Coroutine(this, routine);
			Engine.coroutines.Add(coroutine);
			coroutine.Step();
			return coroutine;
		}

		internal void Call(string methodName, params object[] args)
		{
			if (!destroyed)
				GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}

	public class Coroutine
	{
		readonly MonoBehaviour owner;
		readonly IEnumerator routine;
		float wakeAt;
		internal bool done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routine = routine;
		}

		internal void Step()
		{
			done = owner.destroyed || !routine.MoveNext();
			if (!done && routine.Current is WaitForSeconds wait)
				wakeAt = Time.time + wait.seconds;
		}

		internal bool ready => owner.destroyed || (routine.Current is WaitForSeconds ? Time.time >= wakeAt : !(routine.Current is Coroutine other) || other.done);
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>The stand-in's own frame loop, which the host calls in place of the engine's.</summary>
	public static class Engine
	{
		internal static List<Coroutine> coroutines = new List<Coroutine>();

		public static void Run(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds / 0.02); i++)
				Frame(0.02f * Time.timeScale);
		}

		static List<MonoBehaviour> Scripts()
		{
			return GameObject.scene.Where(go => go.activeSelf).SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();
		}

		static void Frame(float dt)
		{
			var fresh = Scripts().Where(script => !script.awoken).ToList();
			// Awake runs at the next frame here, while Unity calls it during AddComponent on an
			// active object.
			fresh.ForEach(script => { script.awoken = true; script.Call("Awake"); });
			fresh.ForEach(script => script.Call("Start"));
			Scripts().ForEach(script => script.Call("FixedUpdate"));
			foreach (var go in GameObject.scene.Where(go => go.activeSelf).ToList())
			{
				go.GetComponent<Rigidbody2D>()?.Step(dt);
				go.GetComponent<NavMeshAgent>()?.Step(dt);
			}
			Scripts().ForEach(script => script.Call("Update"));
			Time.time += dt;
			Time.realtimeSinceStartup += 0.02f;
			foreach (var coroutine in coroutines.ToList())
				if (!coroutine.done && coroutine.ready)
					coroutine.Step();
			coroutines.RemoveAll(coroutine => coroutine.done);
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float time { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
	}

	public static class Input
	{
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static float GetAxis(string axisName) { return axes.GetValueOrDefault(axisName); }
		public static void SetAxis(string axisName, float value) { axes[axisName] = value; }
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return values.GetValueOrDefault(key, defaultValue); }
		public static void SetInt(string key, int value) { values[key] = value; }
		/// <summary>
		/// Values live only in memory for the process; Unity writes them to storage.
		/// </summary>
		public static void Save() { }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";
		public static void LoadLevel(string name) { SceneManagement.SceneManager.LoadScene(name); }
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName)
		{
			foreach (var go in GameObject.scene.ToList())
				Object.Destroy(go);
			Application.loadedLevelName = sceneName;
		}
	}
}
