// Stand-in for the Unity engine (UnityEngine), which is not rebuilt: only the members that the game's
// scripts call, plus Engine, the host's side (frames, scene loads, a fresh start). No rendering or
// physics; scenes are built in code by the host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine.UI { }

namespace UnityEngine
{
	/// <summary>
	/// Imitates the engine members that the game's scripts call, driven by Engine. Each Frame first
	/// applies a level that LoadLevel queued, then calls Start once and Update on every script of
	/// an active object, and then steps coroutines, timed ones before end-of-frame ones. Objects,
	/// coroutines, PlayerPrefs values and log lines sit in static lists that all classes share, and
	/// Reset clears them between runs. Scripts' message methods are found by reflection through
	/// MonoBehaviour.Call.
	/// </summary>
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
	public enum RuntimePlatform { IPhonePlayer, Android }
	public enum TextureFormat { RGBA32 }

	/// <summary>The host's side of the engine: runs frames, loads scenes and starts afresh.</summary>
	public static class Engine
	{
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		/// <summary>Builds the scene of the level that Application.LoadLevel names.</summary>
		public static Action<string> loadScene;
		internal static string pendingLevel;
		internal static bool loading;
		public static bool quit;

		/// <summary>
		/// Replaces the scene, but for the objects kept on load, with the one that loadScene builds.
		/// Its scripts wake once it is built, as a scene's do once its fields are read.
		/// </summary>
		public static void Load(string level)
		{
			Application.loadedLevelName = level;
			foreach (GameObject gameObject in objects.Where(o => !o.keep && o.transform.parent == null).ToList())
				Object.Destroy(gameObject);
			int kept = objects.Count;
			loading = true;
			loadScene(level);
			loading = false;
			foreach (GameObject gameObject in objects.Skip(kept).ToList())
				gameObject.Wake();
		}

		public static void Frame(float seconds)
		{
			if (pendingLevel != null) {
				string level = pendingLevel;
				pendingLevel = null;
				Load(level);
			}
			Time.unscaledDeltaTime = seconds;
			Time.deltaTime = seconds * Time.timeScale;
			foreach (MonoBehaviour behaviour in Live())
				if (!behaviour.started) {
					behaviour.started = true;
					behaviour.Call("Start", null);
				}
			foreach (MonoBehaviour behaviour in Live())
				behaviour.Call("Update", null);
			foreach (Coroutine coroutine in coroutines.ToList())
				if (!coroutine.endOfFrame && (coroutine.wait -= Time.deltaTime) <= 0)
					coroutine.Step();
			foreach (Coroutine coroutine in coroutines.Where(c => c.endOfFrame).ToList())
				coroutine.Step();
			coroutines.RemoveAll(c => c.done);
		}

		static List<MonoBehaviour> Live()
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		}

		public static void Reset()
		{
			foreach (GameObject gameObject in objects.ToList())
				Object.Destroy(gameObject);
			coroutines.Clear();
			PlayerPrefs.values.Clear();
			Debug.lines.Clear();
			pendingLevel = null;
			quit = false;
			Time.timeScale = 1;
			Screen.width = 800;
			Screen.height = 480;
			Application.loadedLevelName = "";
			tk2dSystem.CurrentPlatform = "1x";
			AndroidJavaObject.device.Clear();
			FB.Reset();
		}
	}

	public class Object
	{
		internal bool destroyed;
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		// As in the engine, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			return ReferenceEquals(a, b) || (a is null && b.destroyed) || (b is null && a.destroyed);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		/// <summary>
		/// Destroy acts at once here, whereas Unity defers it to the end of the frame. A destroyed
		/// script also gets OnDestroy here without the OnDisable that Unity calls first.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (obj is GameObject gameObject) {
				foreach (GameObject child in Engine.objects.Where(o => o.transform.parent == gameObject.transform).ToList())
					Destroy(child);
				foreach (Component component in gameObject.components.ToList())
					Destroy(component);
				Engine.objects.Remove(gameObject);
			} else if (obj is Component component) {
				component.gameObject.components.Remove(component);
				if (obj is MonoBehaviour behaviour && behaviour.awake)
					behaviour.Call("OnDestroy", null);
			}
			obj.destroyed = true;
		}

		public static void DestroyImmediate(Object obj) { Destroy(obj); }

		/// <summary>
		/// Only a GameObject is accepted here, and a component throws InvalidCastException, whereas
		/// Unity keeps the component's GameObject.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) { ((GameObject)target).keep = true; }

		public static Object FindObjectOfType(Type type)
		{
			return Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).FirstOrDefault(type.IsInstanceOfType);
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool keep;
		bool active = true;
		public string tag = "Untagged";
		public readonly Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		/// <summary>
		/// Deactivating never calls OnDisable here, unlike Unity, which calls it on each enabled
		/// script that goes inactive.
		/// </summary>
		public void SetActive(bool value)
		{
			bool wasActive = activeInHierarchy;
			active = value;
			if (!wasActive)
				Wake();
		}

		internal void Wake()
		{
			if (activeInHierarchy && !Engine.loading)
				foreach (Component component in components.ToList())
					Enable(component);
		}

		static void Enable(Component component)
		{
			if (component is MonoBehaviour behaviour) {
				if (!behaviour.awake) {
					behaviour.awake = true;
					behaviour.Call("Awake", null);
				}
				behaviour.Call("OnEnable", null);
			}
		}

		public T AddComponent<T>() where T : Component
		{
			T component = (T)Activator.CreateInstance(typeof(T));
			component.gameObject = this;
			components.Add(component);
			if (activeInHierarchy && !Engine.loading)
				Enable(component);
			return component;
		}

		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		public T[] GetComponents<T>() where T : Component { return components.OfType<T>().ToArray(); }

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }

		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

		/// <summary>Calls the method on every component that has it, as a coroutine when it returns IEnumerator.</summary>
		public void SendMessage(string methodName, object value, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			if (activeInHierarchy)
				foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
					received |= behaviour.Call(methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver on " + name + "!");
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
	}

	public sealed class Transform : Component
	{
		public Transform parent;
		/// <summary>
		/// position and localPosition are separate fields that never follow each other or the
		/// parent, unlike Unity, where setting one updates the other.
		/// </summary>
		public Vector3 position;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
	}

	public sealed class BoxCollider : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Component
	{
		internal bool awake;
		internal bool started;

		/// <summary>Runs the method by name if this script has it; an exception is logged, as the engine does.</summary>
		internal bool Call(string methodName, object value)
		{
			MethodInfo method = GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length <= 1);
			if (method == null)
				return false;
			try {
				object result = method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
				if (result is IEnumerator routine)
					StartCoroutine(routine);
			} catch (TargetInvocationException e) {
				Debug.LogError(e.InnerException.ToString());
			}
			return true;
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine { owner = this, routine = routine };
			Engine.coroutines.Add(coroutine);
			coroutine.Step();
			return coroutine;
		}

		public Coroutine StartCoroutine(string methodName)
		{
			Coroutine coroutine = StartCoroutine((IEnumerator)GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(this, null));
			coroutine.name = methodName;
			return coroutine;
		}

		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine coroutine in Engine.coroutines.Where(c => c.owner == this && c.name == methodName))
				coroutine.done = true;
		}
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	/// <summary>Runs to its next yield each time it steps; it stops with its script's object.</summary>
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string name;
		internal float wait;
		internal bool endOfFrame;
		internal bool done;

		internal void Step()
		{
			if (done || owner.destroyed || !owner.gameObject.activeInHierarchy || !routine.MoveNext()) {
				done = true;
				return;
			}
			wait = routine.Current is WaitForSeconds seconds ? seconds.seconds : 0;
			endOfFrame = routine.Current is WaitForEndOfFrame;
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 480;
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static string loadedLevelName { get; internal set; } = "";

		/// <summary>The scene is changed at the start of the next frame.</summary>
		public static void LoadLevel(string name)
		{
			Debug.Log("Application.LoadLevel " + name);
			Engine.pendingLevel = name;
		}

		public static void Quit()
		{
			Debug.Log("Application.Quit");
			// Only a flag is set for the host to read, whereas Unity's Quit ends the player.
			Engine.quit = true;
		}
	}

	public static class Debug
	{
		/// <summary>Everything logged since the engine started afresh.</summary>
		public static readonly List<string> lines = new List<string>();

		public static void Log(object message)
		{
			lines.Add("" + message);
			Console.WriteLine(message);
		}

		public static void LogError(object message) { Log("Error: " + message); }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in memory and are cleared by Reset, unlike Unity, which saves them on
		/// the device.
		/// </summary>
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static bool HasKey(string key) { return values.ContainsKey(key); }

		public static void SetInt(string key, int value) { values[key] = value; }

		public static void SetString(string key, string value) { values[key] = value; }

		public static string GetString(string key) { return values.TryGetValue(key, out object value) ? value as string ?? "" : ""; }
	}

	public class TextAsset : Object
	{
		public byte[] bytes;

		public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }
	}

	/// <summary>Reads the Resources folder copied beside the program, whatever the file's extension.</summary>
	public static class Resources
	{
		/// <summary>
		/// The type is ignored and any file found comes back as a TextAsset, whereas Unity returns
		/// only an asset of the asked type.
		/// </summary>
		public static Object Load(string path, Type systemTypeInstance) { return Load(path); }

		public static Object Load(string path)
		{
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			string file = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
			return file == null ? null : new TextAsset { name = path, bytes = File.ReadAllBytes(file) };
		}
	}

	public class Texture2D : Object
	{
		public int width;
		public int height;

		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			this.width = width;
			this.height = height;
		}

		/// <summary>Takes the size from the PNG header; the pixels are not decoded.</summary>
		public bool LoadImage(byte[] data)
		{
			if (data.Length < 24)
				return false;
			width = data[16] << 24 | data[17] << 16 | data[18] << 8 | data[19];
			height = data[20] << 24 | data[21] << 16 | data[22] << 8 | data[23];
			return true;
		}
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public static class Mathf
	{
		public const float PI = (float)Math.PI;

		public static float Round(float f) { return (float)Math.Round(f); }

		public static float Sin(float f) { return (float)Math.Sin(f); }

		public static float Clamp01(float value) { return Math.Clamp(value, 0f, 1f); }
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }

		public static Vector3 one { get { return new Vector3(1, 1, 1); } }

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			t = Mathf.Clamp01(t);
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}

		public override string ToString() { return FormattableString.Invariant($"({x:0.0#}, {y:0.0#}, {z:0.0#})"); }
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public class WWWForm
	{
		internal readonly Dictionary<string, object> fields = new Dictionary<string, object>();

		public void AddField(string fieldName, string value) { fields[fieldName] = value; }

		public void AddBinaryData(string fieldName, byte[] contents, string fileName) { fields[fieldName] = new KeyValuePair<string, byte[]>(fileName, contents); }
	}

	/// <summary>The device's side of a Java call: each object records the last value of each setter, printed when it changes.</summary>
	public class AndroidJavaObject : IDisposable
	{
		/// <summary>What the device holds: "class.method" to the last arguments.</summary>
		public static readonly Dictionary<string, string> device = new Dictionary<string, string>();
		protected readonly string className;
		static bool onUiThread;

		public AndroidJavaObject(string className) { this.className = className; }

		public T Call<T>(string methodName, params object[] args) where T : AndroidJavaObject
		{
			return (T)(object)new AndroidJavaObject(className + "." + methodName + "()");
		}

		public void Call(string methodName, params object[] args)
		{
			if (methodName == "runOnUiThread") {
				onUiThread = true;
				try { ((AndroidJavaRunnable)args[0])(); } finally { onUiThread = false; }
				return;
			}
			// As on Android, a view may be changed on the UI thread alone.
			if (className.Contains("getDecorView()") && !onUiThread)
				throw new AndroidJavaException("android.view.ViewRootImpl$CalledFromWrongThreadException: Only the original thread that created a view hierarchy can touch its views.");
			string key = className + "." + methodName, value = string.Join(", ", args);
			if (!device.TryGetValue(key, out string old) || old != value)
				Debug.Log("Android " + key + "(" + value + ")");
			device[key] = value;
		}

		public T GetStatic<T>(string fieldName) where T : AndroidJavaObject
		{
			return (T)(object)new AndroidJavaObject(className + "." + fieldName);
		}

		public void Dispose() { Debug.Log("Android " + className + " released"); }
	}

	public delegate void AndroidJavaRunnable();

	public class AndroidJavaException : Exception
	{
		public AndroidJavaException(string message) : base(message) { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
