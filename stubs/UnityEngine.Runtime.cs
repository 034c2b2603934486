// Stand-in for the Unity engine's runtime services (UnityEngine): Time, Input, Application,
// Screen, SystemInfo, Random, PlayerPrefs, Resources, Debug and WWW/WWWForm,
// plus the host API (namespace EngineHost, which no game file imports) through which the player
// in player/ builds scenes, runs frames, sets input and reads what was drawn.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

namespace EngineHost
{
	public static class Host
	{
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Object> destroyQueue = new List<Object>();
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
		internal static int pendingLevel = -1;
		public static Action<int> BuildScene = i => { };
		public static TextWriter Output = Console.Out;
		public static int LoadedLevel { get; internal set; } = -1;
		public static bool QuitRequested { get; internal set; }
		public static List<string> Drawn = new List<string>();
		public static string ResourcesRoot;

		public static void Out(string line) { Output.WriteLine(line); }
		public static IEnumerable<GameObject> Objects() { return objects.Where(g => !g.destroyed).ToList(); }
		public static IEnumerable<Component> AllComponents() { return Objects().Where(g => g.activeInHierarchy).SelectMany(g => g.components).Where(c => !c.destroyed).ToList(); }

		public static Type FindType(string name)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type t = a.GetType(name) ?? a.GetType("UnityEngine." + name);
				if (t != null) return t;
			}
			throw new ArgumentException("Unknown component type " + name);
		}

		internal static void Register(GameObject g) { g.inScene = true; objects.Add(g); }
		internal static void RegisterTree(GameObject g)
		{
			Register(g);
			foreach (Transform c in g.transform.children) RegisterTree(c.gameObject);
			foreach (Component c in g.components.ToList()) Awake(c);
		}
		internal static void Awake(Component c) { Send(c, "Awake"); }

		static MethodInfo Message(Type t, string name)
		{
			if (messages.TryGetValue((t, name), out MethodInfo m)) return m;
			for (Type b = t; b != null && m == null; b = b.BaseType)
				m = b.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
			return messages[(t, name)] = m;
		}
		static void Send(Component c, string name)
		{
			if (!(c is MonoBehaviour)) return;
			MethodInfo m = Message(c.GetType(), name);
			if (m == null) return;
			try { m.Invoke(c, null); }
			catch (TargetInvocationException e) { ReportException(e.InnerException); }
		}
		public static void ReportException(Exception e)
		{
			Out("[error] " + e.GetType().Name + ": " + e.Message + " " + (e.StackTrace ?? "").Split('\n').FirstOrDefault()?.Trim());
		}

		internal static void QueueDestroy(Object o) { destroyQueue.Add(o); }
		internal static void DestroyNow(Object o)
		{
			if (o.destroyed) return;
			if (o is GameObject g)
			{
				foreach (Transform c in g.transform.children.ToList()) DestroyNow(c.gameObject);
				foreach (Component c in g.components.ToList()) DestroyNow(c);
				g.transform.parent_?.children.Remove(g.transform);
				g.destroyed = true;
				objects.Remove(g);
			}
			else if (o is Component c)
			{
				if (c is MonoBehaviour mb && mb.enabled && c.gameObject.activeInHierarchy) Send(c, "OnDisable");
				c.destroyed = true;
				if (!(c is Transform)) c.gameObject.components.Remove(c);
			}
		}

		static List<MonoBehaviour> Behaviours()
		{
			return AllComponents().OfType<MonoBehaviour>().Where(b => b.enabled).ToList();
		}

		// One frame in Unity's order: Start (first frame), Update, animation, LateUpdate, OnGUI,
		// then the frame's destroys and the level load.
		public static void RunFrame()
		{
			foreach (MonoBehaviour b in Behaviours()) if (!b.started && !b.destroyed && b.enabled) { b.started = true; Send(b, "Start"); }
			foreach (MonoBehaviour b in Behaviours()) if (b.started && !b.destroyed && b.enabled) Send(b, "Update");
			foreach (Animation a in AllComponents().OfType<Animation>()) a.Advance(Time.deltaTime);
			foreach (MonoBehaviour b in Behaviours()) if (b.started && !b.destroyed && b.enabled) Send(b, "LateUpdate");
			Drawn = new List<string>();
			GUI.BeginFrame();
			foreach (MonoBehaviour b in Behaviours()) if (b.started && !b.destroyed && b.enabled) Send(b, "OnGUI");
			Input.EndFrame();
			while (destroyQueue.Count > 0)
			{
				List<Object> q = destroyQueue.ToList();
				destroyQueue.Clear();
				foreach (Object o in q) if (o is GameObject || o is Component) DestroyNow(o);
			}
			Time.frameCount++;
			if (pendingLevel >= 0)
			{
				int level = pendingLevel;
				pendingLevel = -1;
				LoadScene(level);
			}
		}

		public static void LoadScene(int level)
		{
			foreach (GameObject g in objects.ToList())
				if (!g.keep && g.transform.parent_ == null)
				{
					foreach (MonoBehaviour b in g.GetComponentsInChildren(typeof(MonoBehaviour)))
						if (b.enabled) Send(b, "OnDisable");
				}
			foreach (GameObject g in objects.ToList()) if (!g.keep && !KeptByParent(g)) { g.destroyed = true; foreach (Component c in g.components) c.destroyed = true; objects.Remove(g); }
			LoadedLevel = level;
			Out("[scene] " + level);
			BuildScene(level);
		}
		static bool KeptByParent(GameObject g)
		{
			for (Transform p = g.transform.parent_; p != null; p = p.parent_) if (p.gameObject.keep) return true;
			return false;
		}

		// Input for the next frame, as the player's commands set it (GUI coordinates: top left).
		public static void SetMouse(float x, float y, bool held) { if (held && !Input.held) Input.pressPosition = new Vector2(x, y); Input.mousePosition = new Vector3(x, Screen.height - y, 0); Input.held = held; }
		public static void SetKey(KeyCode k) { Input.keyDown = k; }
		public static void SetTyped(string s) { Input.typed = s; }
		public static void SetAcceleration(Vector3 a) { Input.acceleration = a; }
		public static void Seed(int seed) { UnityEngine.Random.rng = new System.Random(seed); }
		public static void SetPlatform(RuntimePlatform p) { Application.platform = p; }
		public static void SetPrefsFile(string path) { PlayerPrefs.Load(path); }
		// The run ends once the requests it sent are answered, as a device's would be in the meantime.
		public static void EndRun()
		{
			PlayerPrefs.Save();
			lock (WWW.sent) { try { System.Threading.Tasks.Task.WaitAll(WWW.sent.ToArray(), TimeSpan.FromSeconds(10)); } catch (AggregateException) { } WWW.sent.Clear(); }
		}
		// A new run in the same process: every object goes, kept ones too.
		public static void Reset()
		{
			foreach (GameObject g in objects) { g.destroyed = true; foreach (Component c in g.components) c.destroyed = true; }
			objects.Clear(); destroyQueue.Clear();
			pendingLevel = -1; QuitRequested = false; Time.frameCount = 0;
			Input.held = Input.wasHeld = false; Input.acceleration = new Vector3(0, 0, -1);
		}
	}
}

namespace UnityEngine
{
	public static class Time
	{
		/// <summary>
		/// Fixed at a thirtieth of a second here, so time advances by exactly one frame's worth per
		/// frame; in Unity deltaTime is the measured length of the last frame.
		/// </summary>
		public static float deltaTime { get { return 1f / 30f; } }
		public static int frameCount;
		public static float time { get { return frameCount * deltaTime; } }
		/// <summary>
		/// Derived from the frame count in this stub, unlike Unity, where it is real time since
		/// startup and keeps running while frames stall.
		/// </summary>
		public static float realtimeSinceStartup { get { return time; } }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Delete = 127, UpArrow = 273, DownArrow, RightArrow, LeftArrow, Menu = 319
	}

	public static class Input
	{
		internal static bool held, wasHeld;
		internal static Vector2 pressPosition;
		internal static KeyCode keyDown;
		internal static string typed = "";
		public static Vector3 mousePosition;
		public static Vector3 acceleration = new Vector3(0, 0, -1);
		/// <summary>
		/// Always empty here, with touchCount always 0, whereas Unity lists the active touches on a
		/// touch screen.
		/// </summary>
		public static Touch[] touches { get { return new Touch[0]; } }
		public static int touchCount { get { return 0; } }
		/// <summary>
		/// Only button 0 can ever be held in this stub; Unity also reports the right and middle
		/// buttons.
		/// </summary>
		public static bool GetMouseButton(int b) { return b == 0 && held; }
		public static bool GetMouseButtonDown(int b) { return b == 0 && held && !wasHeld; }
		public static bool GetMouseButtonUp(int b) { return b == 0 && !held && wasHeld; }
		/// <summary>
		/// At most one key is down per frame here; Unity reports each key pressed in the frame.
		/// </summary>
		public static bool GetKeyDown(KeyCode k) { return k != KeyCode.None && keyDown == k; }
		public static string inputString { get { return typed; } }
		internal static void EndFrame() { wasHeld = held; keyDown = KeyCode.None; typed = ""; }
	}

	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11 }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.IPhonePlayer;
		/// <summary>
		/// Always false here; Unity returns true when running inside the Editor.
		/// </summary>
		public static bool isEditor { get { return false; } }
		public static void LoadLevel(int index) { EngineHost.Host.pendingLevel = index; }
		/// <summary>
		/// Only writes the URL to the host output; Unity hands it to the system to open.
		/// </summary>
		public static void OpenURL(string url) { EngineHost.Host.Out("[url] " + url); }
		/// <summary>
		/// Only raises a flag for the host to read; Unity's Quit shuts the player down.
		/// </summary>
		public static void Quit() { EngineHost.Host.QuitRequested = true; }
	}

	public static class Screen
	{
		/// <summary>
		/// Plain writable fields with a fixed 320 by 480 size; in Unity these are read-only
		/// properties taken from the display.
		/// </summary>
		public static int width = 320, height = 480;
	}

	public static class SystemInfo
	{
		public static string deviceModel = "iPhone";
		public static string deviceUniqueIdentifier { get { return "0000000000000000000000000000000000000000"; } }
	}

	public static class Random
	{
		internal static System.Random rng = new System.Random();
		public static float value { get { return rng.Next(0x1000001) / (float)0x1000000; } }
		public static int Range(int min, int max) { return min >= max ? min : rng.Next(min, max); }
		public static float Range(float min, float max) { return min + value * (max - min); }
	}

	// Typed values kept in a plain-text file, one key a line: type, key and value, tab-separated.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		static string file;

		internal static void Load(string path)
		{
			file = path;
			values.Clear();
			if (path == null || !File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path))
			{
				string[] p = line.Split('\t');
				if (p.Length < 3) continue;
				string v = string.Join("\t", p.Skip(2)).Replace("\\n", "\n").Replace("\\\\", "\\");
				if (p[0] == "int") values[p[1]] = int.Parse(v, CultureInfo.InvariantCulture);
				else if (p[0] == "float") values[p[1]] = float.Parse(v, CultureInfo.InvariantCulture);
				else values[p[1]] = v;
			}
		}
		public static void Save()
		{
			if (file == null) return;
			File.WriteAllLines(file, values.Select(kv => (kv.Value is int ? "int" : kv.Value is float ? "float" : "string") + "\t" + kv.Key + "\t"
				+ Convert.ToString(kv.Value, CultureInfo.InvariantCulture).Replace("\\", "\\\\").Replace("\n", "\\n")));
		}
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); }
		public static void SetInt(string key, int v) { values[key] = v; }
		public static void SetFloat(string key, float v) { values[key] = v; }
		public static void SetString(string key, string v) { values[key] = v; }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int d) { return values.TryGetValue(key, out object v) && v is int i ? i : d; }
		public static float GetFloat(string key) { return GetFloat(key, 0); }
		public static float GetFloat(string key, float d) { return values.TryGetValue(key, out object v) && v is float f ? f : d; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string d) { return values.TryGetValue(key, out object v) && v is string s ? s : d; }
	}

	public static class Debug
	{
		public static void Log(object message) { EngineHost.Host.Out("[log] " + message); }
		/// <summary>
		/// The context object is dropped; Unity uses it to point the Editor at the object the
		/// message concerns.
		/// </summary>
		public static void Log(object message, Object context) { Log(message); }
		public static void LogWarning(object message) { EngineHost.Host.Out("[warning] " + message); }
		public static void LogWarning(object message, Object context) { LogWarning(message); }
		public static void LogError(object message) { EngineHost.Host.Out("[error] " + message); }
		public static void LogError(object message, Object context) { LogError(message); }
	}

	public class AsyncOperation
	{
		/// <summary>
		/// Reports done and full progress at once; Unity's operations can finish over later frames.
		/// </summary>
		public bool isDone { get { return true; } }
		public float progress { get { return 1; } }
	}

	// Assets from the Resources folder, each loaded once: .txt/.bytes text assets, .png textures,
	// .ttf fonts, .shader shaders and .prefab models (plain text: bone, mesh and clip lines; a bone
	// may add its local rotation as Euler angles in degrees after its position).
	public static class Resources
	{
		static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
		static readonly string[] extensions = { ".txt", ".bytes", ".png", ".ttf", ".shader", ".prefab" };

		static string Root()
		{
			if (EngineHost.Host.ResourcesRoot != null) return EngineHost.Host.ResourcesRoot;
			foreach (string start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
				for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
					if (Directory.Exists(Path.Combine(d.FullName, "Resources"))) return EngineHost.Host.ResourcesRoot = Path.Combine(d.FullName, "Resources");
			return "Resources";
		}

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static Object Load(string path, Type type)
		{
			foreach (string ext in extensions)
			{
				string file = Path.Combine(Root(), path + ext);
				if (!File.Exists(file)) continue;
				if (!cache.TryGetValue(file, out Object o)) cache[file] = o = LoadFile(file, ext, Path.GetFileName(path));
				if (type.IsInstanceOfType(o)) return o;
			}
			return null;
		}
		static Object LoadFile(string file, string ext, string name)
		{
			byte[] data = File.ReadAllBytes(file);
			switch (ext)
			{
				case ".png": Texture2D t = new Texture2D(1, 1) { name = name }; t.LoadImage(data); return t;
				case ".ttf": return new Font { name = name };
				case ".shader": return new Shader { name = name };
				case ".prefab": return LoadPrefab(File.ReadAllLines(file), name);
				default: return new TextAsset { name = name, bytes = data };
			}
		}
		static GameObject LoadPrefab(string[] lines, string name)
		{
			GameObject root = new GameObject(name, false);
			Dictionary<string, Transform> bones = new Dictionary<string, Transform> { ["-"] = root.transform };
			foreach (string line in lines)
			{
				string[] p = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
				if (p.Length == 0 || p[0].StartsWith("//")) continue;
				if (p[0] == "clip")
				{
					Animation a = root.animation ?? root.AddComponent<Animation>();
					a.AddClip(p[1], float.Parse(p[2], CultureInfo.InvariantCulture));
					continue;
				}
				GameObject g = new GameObject(p[1], false);
				Transform parent = p[0] == "bone" ? bones[p[2]] : root.transform;
				g.transform.parent_ = parent;
				parent.children.Add(g.transform);
				if (p[0] == "bone")
				{
					g.transform.localPosition = new Vector3(float.Parse(p[3], CultureInfo.InvariantCulture), float.Parse(p[4], CultureInfo.InvariantCulture), float.Parse(p[5], CultureInfo.InvariantCulture));
					if (p.Length > 8) g.transform.localRotation = Quaternion.Euler(float.Parse(p[6], CultureInfo.InvariantCulture), float.Parse(p[7], CultureInfo.InvariantCulture), float.Parse(p[8], CultureInfo.InvariantCulture));
					g.transform.restRotation = g.transform.localRotation;
					bones[p[1]] = g.transform;
				}
				else
				{
					SkinnedMeshRenderer r = g.AddComponent<SkinnedMeshRenderer>();
					r.material = new Material(Shader.Find("Diffuse")) { mainTexture = (Texture)Load(p[2], typeof(Texture)) };
				}
			}
			return root;
		}
		/// <summary>
		/// Returns an operation that is already done without unloading anything; Unity frees assets
		/// nothing references.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
	}

	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string name, string value) { fields.Add(new KeyValuePair<string, string>(name, value)); }
		public void AddField(string name, int value) { AddField(name, value.ToString(CultureInfo.InvariantCulture)); }
	}

	// Real HTTP through HttpClient, which takes the standard http_proxy setting. The request
	// starts at once; isDone waits for it, so a reply arrives in the frame that asks.
	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly System.Threading.Tasks.Task<HttpResponseMessage> request;
		byte[] data;
		string failure;
		Texture2D tex;

		public WWW(string url) { request = Start(() => client.GetAsync(url)); }
		public WWW(string url, WWWForm form) { request = Start(() => client.PostAsync(url, new FormUrlEncodedContent(form.fields))); }
		internal static readonly List<System.Threading.Tasks.Task> sent = new List<System.Threading.Tasks.Task>();
		static System.Threading.Tasks.Task<HttpResponseMessage> Start(Func<System.Threading.Tasks.Task<HttpResponseMessage>> f)
		{
			System.Threading.Tasks.Task<HttpResponseMessage> t;
			try { t = f(); } catch (Exception e) { t = System.Threading.Tasks.Task.FromException<HttpResponseMessage>(e); }
			lock (sent) sent.Add(t);
			return t;
		}

		void Finish()
		{
			if (data != null || failure != null) return;
			try
			{
				HttpResponseMessage r = request.GetAwaiter().GetResult();
				data = r.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
				if (!r.IsSuccessStatusCode) failure = (int)r.StatusCode + " " + r.ReasonPhrase;
			}
			catch (Exception e) { failure = e.GetBaseException().Message; data = new byte[0]; }
		}
		/// <summary>
		/// Blocks until the reply is in and then always answers true, whereas Unity's isDone
		/// returns false without waiting while the download runs.
		/// </summary>
		public bool isDone { get { Finish(); return true; } }
		public string error { get { Finish(); return failure; } }
		public byte[] bytes { get { Finish(); return data; } }
		public string text { get { Finish(); return System.Text.Encoding.UTF8.GetString(data); } }
		public Texture2D texture
		{
			get
			{
				Finish();
				if (tex == null) { tex = new Texture2D(8, 8) { name = "downloaded" }; tex.LoadImage(data); }
				return tex;
			}
		}
	}
}
