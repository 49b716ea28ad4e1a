// Stand-in for Unity's player loop and services (frame, scenes, time, input, PlayerPrefs, logging),
// with EngineHost: the calls the host program (player/) and the tests make in Unity's place.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	internal static class World
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
		internal static readonly Dictionary<string, KeyValuePair<string, Action>> scenes =
			new Dictionary<string, KeyValuePair<string, Action>>(StringComparer.OrdinalIgnoreCase);
		static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo> methods = new Dictionary<KeyValuePair<Type, string>, MethodInfo>();
		internal static TextWriter output = Console.Out;
		internal static bool building;
		internal static int frameCount;
		internal static double time, levelTime;
		internal static float timeScale = 1, deltaTime = 1 / 60f;
		internal static string sceneName, pendingScene;

		internal static void Print(string line) { output.WriteLine(line); }

		internal static void Report(Exception e, string where)
		{
			Print(e.GetType().Name + ": " + e.Message + " (" + where + ")");
		}

		/// <summary>A script type's method by name, public or not, looked up once; null when it has none.</summary>
		internal static MethodInfo Method(Type type, string name)
		{
			var key = new KeyValuePair<Type, string>(type, name);
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
				methods[key] = m = type.GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			return m;
		}

		/// <summary>Calls a script's method by name, public or not; false when it has none.</summary>
		internal static bool Call(MonoBehaviour script, string name, params object[] args)
		{
			MethodInfo m = Method(script.GetType(), name);
			if (m == null) return false;
			try {
				m.Invoke(script, args.Length == 0 ? null : args);
			} catch (TargetInvocationException e) {
				Report(e.InnerException, script.GetType().Name + "." + name);
			}
			return true;
		}

		internal static void Wake(MonoBehaviour script)
		{
			if (script.awake || !script.gameObject.activeInHierarchy) return;
			script.awake = true;
			Call(script, "Awake");
		}

		static bool Live(MonoBehaviour s) { return !s.IsDestroyed && s.enabled && s.gameObject.activeInHierarchy; }

		internal static IEnumerable<T> Active<T>() where T : Component
		{
			foreach (GameObject go in objects)
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is T && !c.destroyed) yield return (T)c;
		}

		internal static void Frame()
		{
			frameCount++;
			// Each frame advances a fixed sixtieth of a second times timeScale, so timeScale 0
			// stops time. Unity instead measures deltaTime from the real length of the last frame.
			deltaTime = timeScale / 60f;
			time += deltaTime;
			levelTime += deltaTime;
			Input.BeginFrame();
			foreach (MonoBehaviour s in scripts.ToArray())
				if (Live(s) && !s.started) {
					Wake(s);
					s.started = true;
					Call(s, "Start");
				}
			foreach (MonoBehaviour s in scripts.ToArray())
				if (Live(s) && s.started) Call(s, "Update");
			foreach (Coroutine co in coroutines.ToArray()) co.Resume();
			coroutines.RemoveAll(co => co.done);
			Physics.Step();
			GUI.drawn.Clear();
			// OnGUI runs once per frame here, while Unity calls it once per GUI event, often
			// several times a frame.
			foreach (MonoBehaviour s in scripts.ToArray())
				if (Live(s) && s.started) Call(s, "OnGUI");
			foreach (KeyValuePair<Object, double> d in destroys.ToArray())
				if (d.Value <= time) {
					destroys.Remove(d);
					DestroyNow(d.Key);
				}
			if (pendingScene != null) Load(pendingScene);
		}

		internal static void Destroy(Object o, float delay)
		{
			if (o) destroys.Add(new KeyValuePair<Object, double>(o, time + delay));
		}

		static void DestroyNow(Object o)
		{
			if (!o) return;
			var component = o as Component;
			if (component != null) {
				component.destroyed = true;
				component.gameObject.components.Remove(component);
				scripts.Remove(component as MonoBehaviour);
				return;
			}
			var go = (GameObject)o;
			go.transform.AttachTo(null);
			foreach (GameObject part in go.Tree().ToList()) {
				part.destroyed = true;
				objects.Remove(part);
			}
			scripts.RemoveAll(s => s.gameObject.destroyed);
		}

		internal static void Load(string name)
		{
			pendingScene = null;
			KeyValuePair<string, Action> scene;
			if (!scenes.TryGetValue(name, out scene)) {
				Print("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null && !go.kept) DestroyNow(go);
			destroys.RemoveAll(d => !d.Key);
			sceneName = scene.Key;
			Print("scene " + sceneName);
			int first = scripts.Count;
			building = true;
			try {
				scene.Value();
			} finally {
				building = false;
			}
			levelTime = 0;
			foreach (MonoBehaviour s in scripts.GetRange(first, scripts.Count - first)) Wake(s);
		}

		internal static void Reset()
		{
			foreach (GameObject go in objects) go.destroyed = true;
			objects.Clear();
			scripts.Clear();
			coroutines.Clear();
			destroys.Clear();
			scenes.Clear();
			PlayerPrefs.values.Clear();
			Input.Reset();
			Physics.touching.Clear();
			GUI.drawn.Clear();
			GUI.skin = null;
			GUI.color = Color.white;
			AudioListener.volume = 1;
			frameCount = 0;
			time = levelTime = 0;
			timeScale = 1;
			deltaTime = 1 / 60f;
			sceneName = pendingScene = null;
		}
	}

	/// <summary>What the host program does in Unity's place: scenes, frames, input, prefs and what it shows.</summary>
	public static class EngineHost
	{
		public static TextWriter Output { get { return World.output; } set { World.output = value; } }
		public static string SceneName { get { return World.sceneName; } }
		public static int FrameCount { get { return World.frameCount; } }
		public static IReadOnlyList<DrawnControl> Controls { get { return GUI.drawn; } }

		public static IEnumerable<GameObject> ActiveObjects
		{
			get { return World.objects.Where(go => go.activeInHierarchy).ToList(); }
		}

		public static void RegisterScene(string name, Action build)
		{
			World.scenes[name] = new KeyValuePair<string, Action>(name, build);
		}

		public static void LoadScene(string name) { World.Load(name); }
		public static void Frame() { World.Frame(); }

		/// <summary>Keeps a built object out of the scene as a prefab: it gets no messages, only its clones do.</summary>
		public static Transform Prefab(GameObject go)
		{
			foreach (GameObject part in go.Tree()) {
				part.prefab = true;
				World.objects.Remove(part);
				World.scripts.RemoveAll(s => s.gameObject == part);
			}
			return go.transform;
		}

		public static void Hold(string key) { Input.Hold(key); }
		public static void Release(string key) { Input.Release(key); }
		public static void SetMouse(float x, float y) { Input.mousePosition = new Vector3(x, y, 0); }
		public static void Scroll(float delta) { Input.pendingScroll = delta; }
		public static void Click(float x, float y) { Input.pendingClick = new Vector2(x, y); }
		public static void Seed(int seed) { Random.source = new System.Random(seed); }

		/// <summary>Clears the whole world, prefs and input, for a new run.</summary>
		public static void Reset() { World.Reset(); }

		public static void LoadPrefs(string path)
		{
			if (!File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path)) {
				int eq = line.LastIndexOf('=');
				int value;
				if (eq > 0 && int.TryParse(line.Substring(eq + 1), out value)) PlayerPrefs.SetInt(line.Substring(0, eq), value);
			}
		}

		public static void SavePrefs(string path)
		{
			File.WriteAllLines(path, PlayerPrefs.values.OrderBy(p => p.Key, StringComparer.Ordinal).Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Time
	{
		public static float deltaTime { get { return World.deltaTime; } }
		public static float timeScale { get { return World.timeScale; } set { World.timeScale = value; } }
		public static float timeSinceLevelLoad { get { return (float)World.levelTime; } }
	}

	public static class Screen
	{
		/// <summary>
		/// The screen is fixed at 800 by 480, unlike Unity, which reports the real display size.
		/// </summary>
		public static int width { get { return 800; } }
		public static int height { get { return 480; } }
	}

	public static class Application
	{
		public static void LoadLevel(string name) { World.pendingScene = name; }
		/// <summary>
		/// Prints the address where Unity would open it.
		/// </summary>
		public static void OpenURL(string url) { World.Print("open " + url); }
	}

	public static class Debug
	{
		public static void Log(object message) { World.Print(message == null ? "Null" : message.ToString()); }
		/// <summary>
		/// Errors print as plain log lines, where Unity marks them as errors.
		/// </summary>
		public static void LogError(object message) { Log(message); }
	}

	public static class Resources
	{
		// The stand-in has no asset folder.
		public static Object Load(string path) { return null; }
	}

	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();
		public static int GetInt(string key) { int v; return values.TryGetValue(key, out v) ? v : 0; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		internal static readonly HashSet<string> held = new HashSet<string>();
		static readonly HashSet<string> pressed = new HashSet<string>(), released = new HashSet<string>();
		static HashSet<string> down = new HashSet<string>(), up = new HashSet<string>();
		internal static float pendingScroll;
		static float scroll;
		internal static Vector2? pendingClick;
		internal static Vector2? click;

		public static Vector3 mousePosition { get; internal set; } = new Vector3(400, 240, 0);

		internal static void Hold(string key) { if (held.Add(key)) pressed.Add(key); }
		internal static void Release(string key) { if (held.Remove(key)) released.Add(key); }

		/// <summary>What the host changed since the last frame becomes this frame's input.</summary>
		internal static void BeginFrame()
		{
			down = new HashSet<string>(pressed);
			up = new HashSet<string>(released);
			pressed.Clear();
			released.Clear();
			scroll = pendingScroll;
			click = pendingClick;
			pendingScroll = 0;
			pendingClick = null;
		}

		internal static void Reset()
		{
			held.Clear();
			BeginFrame();
			mousePosition = new Vector3(400, 240, 0);
		}

		public static bool GetKey(string name) { return held.Contains(name); }
		public static bool GetKeyDown(string name) { return down.Contains(name); }
		public static bool GetKeyUp(string name) { return up.Contains(name); }
		/// <summary>
		/// Ignores the key and reads "escape", unlike Unity, which checks the key given; only
		/// Escape exists in this enum.
		/// </summary>
		public static bool GetKeyDown(KeyCode key) { return GetKeyDown("escape"); }
		/// <summary>
		/// Only the scroll wheel axis has a value here. Every other axis, such as Horizontal, gives
		/// 0, whereas Unity reads the axes from its input settings.
		/// </summary>
		public static float GetAxis(string axisName) { return axisName == "Mouse ScrollWheel" ? scroll : 0; }
	}
}
