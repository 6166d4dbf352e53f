// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement), which these
// machines lack: the members that the scripts call, run as the engine runs them, and a frame loop that the
// host drives through Engine. There is no renderer, physics, audio or device: what they would do is printed.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>The host's side: the loaded scene's objects, the saved PlayerPrefs, and the frames.</summary>
	public static class Engine
	{
		public const float Step = 1f / 32;
		public static readonly List<GameObject> Objects = new List<GameObject>();
		public static readonly SortedDictionary<string, int> Prefs = new SortedDictionary<string, int>();
		public static Action<int> BuildScene;
		public static bool Quit;
		internal static float time;
		internal static readonly List<(float due, MonoBehaviour script, string method)> invokes = new List<(float, MonoBehaviour, string)>();
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

		/// <summary>Destroys every object and forgets all that was saved, as on a new device.</summary>
		public static void Reset()
		{
			DestroyAll();
			Prefs.Clear();
			invokes.Clear();
			keys.Clear();
			time = 0;
			Time.timeScale = 1;
			Quit = false;
		}
		/// <summary>Presses a key for the next frame.</summary>
		public static void Press(KeyCode key) => keys.Add(key);
		internal static void DestroyAll() => Objects.ToList().ForEach(Object.Destroy);
		/// <summary>
		/// One frame: Awake, then Start, for scripts that have not had them, Update for every active and enabled
		/// script, the Invokes that are due, and rigidbodies moved by their velocity.
		/// </summary>
		public static void Frame()
		{
			List<MonoBehaviour> scripts = Objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour script in scripts.Where(s => !s.awoken && s.gameObject.activeInHierarchy))
			{
				script.awoken = true;
				script.Message("Awake");
			}
			foreach (MonoBehaviour script in scripts.Where(s => !s.started && s.live))
			{
				script.started = true;
				script.Message("Start");
			}
			foreach (MonoBehaviour script in scripts.Where(s => s.live))
			{
				script.Message("Update");
			}
			var due = invokes.Where(i => i.due <= time).OrderBy(i => i.due).ToList();
			invokes.RemoveAll(due.Contains);
			foreach (var invoke in due.Where(i => !i.script.destroyed))
			{
				invoke.script.Message(invoke.method);
			}
			foreach (Rigidbody body in Objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Rigidbody>()).Where(b => b != null))
			{
				body.transform.position = body.transform.position + body.velocity * (Step * Time.timeScale);
			}
			time += Step * Time.timeScale;
			keys.Clear();
		}
		/// <summary>Runs frames for that many seconds of game time, as if time ran at full speed.</summary>
		public static void Run(float seconds)
		{
			for (float run = 0; run < seconds; run += Step)
			{
				Frame();
			}
		}
	}

	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		/// <summary>Destroys a GameObject with its components and children; == null is then true for all of them.</summary>
		public static void Destroy(Object obj)
		{
			if (obj is GameObject gameObject)
			{
				gameObject.transform.children.ForEach(child => Destroy(child.gameObject));
				gameObject.components.ForEach(c => c.destroyed = true);
				gameObject.destroyed = true;
				Engine.Objects.Remove(gameObject);
			}
		}
		public static T FindObjectOfType<T>() where T : Object
		{
			return Engine.Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().FirstOrDefault();
		}
		public static bool operator ==(Object a, Object b) => (object)a == b || (a?.destroyed ?? true) && (b?.destroyed ?? true);
		public static bool operator !=(Object a, Object b) => !(a == b);
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.Objects.Add(this);
		}
		public void SetActive(bool value) => activeSelf = value;
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		/// <summary>Calls the method of that name on every script of this object, with value when it takes one.</summary>
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToArray())
			{
				received |= script.Message(methodName, value);
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
			}
		}
		public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		public static GameObject FindGameObjectWithTag(string tag) => Engine.Objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 position;
		public Quaternion rotation;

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

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		/// <summary>Gets Start and Update: enabled, on an active object, and not destroyed.</summary>
		internal bool live => enabled && gameObject.activeInHierarchy && !destroyed;

		/// <summary>Calls the method of that name after that many seconds of game time.</summary>
		public void Invoke(string methodName, float time) => Engine.invokes.Add((Time.time + time, this, methodName));
		public static void print(object message) => Debug.Log(message);
		/// <summary>Calls a method by name, as the engine does; what it throws is logged, and the frame goes on.</summary>
		internal bool Message(string methodName, object value = null)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
			{
				return false;
			}
			try
			{
				method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
			}
			catch (Exception e)
			{
				Debug.LogError(e.InnerException ?? e);
			}
			return true;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public class Collider : Component
	{
	}

	public class Animator : Behaviour
	{
	}

	public class AudioListener : Behaviour
	{
	}

	public class AudioSource : Behaviour
	{
		public void Play()
		{
		}
	}

	public class Sprite : Object
	{
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);

		public static Vector3 Normalize(Vector3 value) => value.magnitude > 1E-05f ? value * (1 / value.magnitude) : new Vector3();
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
		public static Vector3 operator *(Vector3 value, float scale) => new Vector3(value.x * scale, value.y * scale, value.z * scale);
		public static Vector3 operator *(float scale, Vector3 value) => value * scale;
		public override string ToString() => "(" + x + ", " + y + ", " + z + ")";
	}

	/// <summary>With nothing rendered, a rotation is kept as the direction that it faces.</summary>
	public struct Quaternion
	{
		public Vector3 forward;

		public static Quaternion LookRotation(Vector3 forward) => new Quaternion { forward = Vector3.Normalize(forward) };
	}

	public static class Random
	{
		static readonly System.Random generator = new System.Random();

		/// <summary>An int from min to max, max excluded.</summary>
		public static int Range(int min, int max) => generator.Next(min, max);
	}

	public static class PlayerPrefs
	{
		public static int GetInt(string key, int defaultValue = 0) => Engine.Prefs.TryGetValue(key, out int value) ? value : defaultValue;
		public static void SetInt(string key, int value) => Engine.Prefs[key] = value;
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float time => Engine.time;
	}

	public enum KeyCode
	{
		Escape
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) => Engine.keys.Contains(key);
	}

	public enum SendMessageOptions
	{
		RequireReceiver,
		DontRequireReceiver
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
		public static void LogError(object message) => Console.WriteLine("Error: " + message);
	}

	public static class Application
	{
		/// <summary>Replaces the scene: every object is destroyed, then the host builds scene index.</summary>
		public static void LoadLevel(int index)
		{
			Debug.Log("Loading scene " + index);
			Engine.DestroyAll();
			Engine.BuildScene(index);
		}
		public static void OpenURL(string url) => Debug.Log("Opening " + url);
		public static void Quit()
		{
			Debug.Log("Quit");
			Engine.Quit = true;
		}
	}

	/// <summary>Sign-in and leaderboard services are not rebuilt: the leaderboard only says it was shown.</summary>
	public static class Social
	{
		public static void ShowLeaderboardUI() => Debug.Log("Leaderboard shown");
	}

	/// <summary>
	/// No Java runs here: an object records the calls made on it, a builder call returns the object itself,
	/// GetStatic gives the field's qualified name (or an object of that name), and startActivity prints its intent.
	/// </summary>
	public class AndroidJavaObject
	{
		readonly string className;
		readonly List<string> calls = new List<string>();

		public AndroidJavaObject(string className) => this.className = className;
		public void Call(string methodName, params object[] args)
		{
			calls.Add(methodName + "(" + string.Join(", ", args) + ")");
			if (methodName == "startActivity")
			{
				Debug.Log(className + " starts " + args[0]);
			}
		}
		public T Call<T>(string methodName, params object[] args)
		{
			Call(methodName, args);
			return (T)(object)this;
		}
		public T GetStatic<T>(string fieldName)
		{
			string qualifiedName = className + "." + fieldName;
			return (T)(typeof(T) == typeof(string) ? qualifiedName : (object)new AndroidJavaObject(qualifiedName));
		}
		public override string ToString()
		{
			return className + " [" + string.Join("; ", calls) + "]";
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}

	/// <summary>overrideSprite, when set, is shown instead of sprite.</summary>
	public class Image : Behaviour
	{
		public Sprite sprite, overrideSprite;
	}

	public class Button : Behaviour
	{
	}
}

namespace UnityEngine.SceneManagement
{
	/// <summary>Nothing of it is called; Mainmenu's using needs the namespace to hold a type.</summary>
	public static class SceneManager
	{
	}
}
