// Stand-in for the Unity engine's object model (UnityEngine): Object, GameObject, Component,
// MonoBehaviour, Transform, Camera, colliders, renderers, meshes, materials, textures, text
// assets, fonts, Animation and AudioSource. It is not the engine: it keeps the objects of one
// scene in memory so the game's scripts can run under the player in player/.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using EngineHost;

namespace UnityEngine
{
	public class Object
	{
		string m_Name = "";
		internal bool destroyed;
		public virtual string name { get { return m_Name; } set { m_Name = value; } }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public static bool operator ==(Object a, Object b) { return IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object ob ? this == ob : (o == null && IsNull(this)); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		public static void Destroy(Object o) { if (o) Host.QueueDestroy(o); }
		public static void DestroyImmediate(Object o) { if (o) Host.DestroyNow(o); }
		public static void DontDestroyOnLoad(Object o)
		{
			GameObject g = o as GameObject ?? (o as Component)?.gameObject;
			if (g != null) g.keep = true;
		}
		public static Object Instantiate(Object o)
		{
			if (o is GameObject g) return g.CloneTree(null, true);
			// Unlike Unity, which clones a component's whole GameObject and returns the copied
			// component (and copies other assets), this stub returns any object that is not a
			// GameObject unchanged.
			return o;
		}
		public static Object Instantiate(Object o, Vector3 position, Quaternion rotation)
		{
			Object c = Instantiate(o);
			if (c is GameObject g) { g.transform.position = position; g.transform.rotation = rotation; }
			return c;
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool activeSelf = true, keep, inScene;
		public string tag = "Untagged";
		public Transform transform;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, true) { }
		public GameObject(string name, params Type[] types) : this(name, true) { foreach (Type t in types) AddComponent(t); }
		internal GameObject(string name, bool register)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			if (register) Host.Register(this);
		}

		public bool active { get { return activeSelf; } set { activeSelf = value; } }
		public bool activeInHierarchy { get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActiveRecursively(bool state)
		{
			activeSelf = state;
			foreach (Transform c in transform.children) c.gameObject.SetActiveRecursively(state);
		}

		public Component AddComponent(Type t)
		{
			Component c = (Component)Activator.CreateInstance(t, true);
			c.gameObject = this;
			components.Add(c);
			if (inScene) Host.Awake(c);
			return c;
		}
		public Component AddComponent(string className) { return AddComponent(Host.FindType(className)); }
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component GetComponent(Type t) { return components.FirstOrDefault(c => !c.destroyed && t.IsInstanceOfType(c)); }
		public Component GetComponent(string className) { return GetComponent(Host.FindType(className)); }
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component[] GetComponents(Type t) { return components.Where(c => !c.destroyed && t.IsInstanceOfType(c)).ToArray(); }
		public Component[] GetComponentsInChildren(Type t)
		{
			List<Component> list = new List<Component>();
			if (activeInHierarchy || !inScene) CollectInChildren(t, list);
			return list.ToArray();
		}
		void CollectInChildren(Type t, List<Component> list)
		{
			if (!activeSelf || destroyed) return;
			list.AddRange(GetComponents(t));
			foreach (Transform c in transform.children) c.gameObject.CollectInChildren(t, list);
		}

		/// <summary>
		/// Matches the exact name against every registered object; Unity also accepts a path with
		/// slashes here, which this stub does not resolve.
		/// </summary>
		public static GameObject Find(string name) { return Host.Objects().FirstOrDefault(g => g.name == name && g.activeInHierarchy); }

		public Animation animation { get { return GetComponent<Animation>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		internal GameObject CloneTree(Transform parent, bool register)
		{
			GameObject g = new GameObject(name, false);
			g.activeSelf = activeSelf;
			g.tag = tag;
			g.components.Clear();
			foreach (Component c in components.Where(c => !c.destroyed))
			{
				Component n = c.CloneFor(g);
				if (n is Transform t) { g.transform = t; t.children = new List<Transform>(); t.parent_ = parent; parent?.children.Add(t); }
				g.components.Add(n);
			}
			foreach (Transform child in transform.children) child.gameObject.CloneTree(g.transform, false);
			if (register) Host.RegisterTree(g);
			return g;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Component GetComponent(Type t) { return gameObject.GetComponent(t); }
		public Component GetComponent(string className) { return gameObject.GetComponent(className); }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Component[] GetComponents(Type t) { return gameObject.GetComponents(t); }
		public Component[] GetComponentsInChildren(Type t) { return gameObject.GetComponentsInChildren(t); }
		public Animation animation { get { return gameObject.animation; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Camera camera { get { return gameObject.camera; } }
		public GUIText guiText { get { return gameObject.guiText; } }
		public Collider collider { get { return gameObject.collider; } }
		internal virtual Component CloneFor(GameObject g)
		{
			Component c = (Component)MemberwiseClone();
			c.gameObject = g;
			return c;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		public static void print(object message) { Debug.Log(message); }
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform parent_;
		internal List<Transform> children = new List<Transform>();
		internal Quaternion? restRotation;   // a model bone's: the rotation the model's clips hold it in
		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return parent_; }
			set
			{
				Vector3 p = position; Quaternion r = rotation;
				parent_?.children.Remove(this);
				parent_ = value;
				value?.children.Add(this);
				position = p; rotation = r;
			}
		}
		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
		/// <summary>
		/// Looks only at direct children by exact name; Unity's Transform.Find also follows a
		/// slash-separated path down the hierarchy.
		/// </summary>
		public Transform Find(string n) { return children.FirstOrDefault(c => c.name == n); }

		public Matrix4x4 localToWorldMatrix
		{
			get
			{
				Matrix4x4 m = Matrix4x4.TRS(localPosition, localRotation, localScale);
				return parent_ == null ? m : parent_.localToWorldMatrix * m;
			}
		}
		public Matrix4x4 worldToLocalMatrix { get { return localToWorldMatrix.inverse; } }
		public Vector3 position
		{
			get { return parent_ == null ? localPosition : parent_.localToWorldMatrix.MultiplyPoint3x4(localPosition); }
			set { localPosition = parent_ == null ? value : parent_.worldToLocalMatrix.MultiplyPoint3x4(value); }
		}
		public Quaternion rotation
		{
			get { return parent_ == null ? localRotation : parent_.rotation * localRotation; }
			set { localRotation = parent_ == null ? value : Quaternion.Inverse(parent_.rotation) * value; }
		}
		public Vector3 lossyScale
		{
			get
			{
				Vector3 s = localScale;
				for (Transform p = parent_; p != null; p = p.parent_) s = Vector3.Scale(s, p.localScale);
				return s;
			}
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 TransformPoint(Vector3 p) { return localToWorldMatrix.MultiplyPoint3x4(p); }
		public void Rotate(Vector3 eulers) { localRotation = localRotation * Quaternion.Euler(eulers); }
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
		public void Rotate(Vector3 axis, float angle) { localRotation = localRotation * Quaternion.AngleAxis(angle, axis); }
		public void LookAt(Transform target) { LookAt(target.position); }
		public void LookAt(Vector3 worldPosition) { LookAt(worldPosition, Vector3.up); }
		public void LookAt(Vector3 worldPosition, Vector3 worldUp)
		{
			Vector3 d = worldPosition - position;
			if (d.sqrMagnitude > 0) rotation = Quaternion.LookRotation(d, worldUp);
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60, nearClipPlane = 0.3f, farClipPlane = 1000;
		public float fov { get { return fieldOfView; } set { fieldOfView = value; } }
		public float near { get { return nearClipPlane; } set { nearClipPlane = value; } }
		public static Camera main
		{
			get
			{
				// Unity picks the first enabled camera tagged "MainCamera"; this stub looks for an
				// active object named "Main Camera", then falls back to any registered Camera.
				GameObject g = GameObject.Find("Main Camera");
				Camera c = g ? g.camera : null;
				return c ?? (Camera)Host.AllComponents().FirstOrDefault(x => x is Camera);
			}
		}
		public Ray ScreenPointToRay(Vector3 p)
		{
			float aspect = (float)Screen.width / Screen.height;
			float t = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			Vector3 d = new Vector3((p.x / Screen.width * 2 - 1) * t * aspect, (p.y / Screen.height * 2 - 1) * t, 1);
			Vector3 world = transform.rotation * d;
			return new Ray(transform.position + world * nearClipPlane, world);
		}
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			float t = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad), aspect = (float)Screen.width / Screen.height;
			return new Vector3((l.x / (l.z * t * aspect) + 1) * 0.5f * Screen.width, (l.y / (l.z * t) + 1) * 0.5f * Screen.height, l.z);
		}
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public float distance;
		public Collider collider;
	}

	public class Collider : Component
	{
		public bool enabled = true;
		/// <summary>
		/// The base collider never hits in this stub, unlike Unity, where each collider shape tests
		/// the ray; only CapsuleCollider overrides it here.
		/// </summary>
		public virtual bool Raycast(Ray ray, out RaycastHit hitInfo, float distance) { hitInfo = new RaycastHit(); return false; }
	}

	// A capsule in world space, scaled with its transform: the real ray/capsule test.
	public class CapsuleCollider : Collider
	{
		public float radius = 0.5f, height = 2;
		public int direction = 1;
		public Vector3 center = Vector3.zero;

		public override bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			Vector3 s = transform.lossyScale, axisLocal = direction == 0 ? Vector3.right : direction == 1 ? Vector3.up : Vector3.forward;
			float along = Mathf.Abs(direction == 0 ? s.x : direction == 1 ? s.y : s.z);
			float across = direction == 0 ? Mathf.Max(Mathf.Abs(s.y), Mathf.Abs(s.z)) : direction == 1 ? Mathf.Max(Mathf.Abs(s.x), Mathf.Abs(s.z)) : Mathf.Max(Mathf.Abs(s.x), Mathf.Abs(s.y));
			float r = radius * across, half = Mathf.Max(height * along * 0.5f - r, 0);
			Vector3 c = transform.TransformPoint(center), axis = (transform.rotation * axisLocal).normalized;
			Vector3 a = c - axis * half, b = c + axis * half;
			Func<float, float> dist = t => SegmentDistance(ray.GetPoint(t), a, b);
			float lo = 0, hi = distance;
			for (int i = 0; i < 100; i++)
			{
				float m1 = lo + (hi - lo) / 3, m2 = hi - (hi - lo) / 3;
				if (dist(m1) < dist(m2)) hi = m2; else lo = m1;
			}
			float tmin = (lo + hi) / 2;
			if (dist(tmin) > r) return false;
			float e0 = 0, e1 = tmin;
			if (dist(0) > r)
				for (int i = 0; i < 60; i++) { float m = (e0 + e1) / 2; if (dist(m) > r) e0 = m; else e1 = m; }
			else e1 = 0;
			hitInfo.distance = e1;
			hitInfo.point = ray.GetPoint(e1);
			hitInfo.collider = this;
			return true;
		}
		static float SegmentDistance(Vector3 p, Vector3 a, Vector3 b)
		{
			Vector3 ab = b - a;
			float l = ab.sqrMagnitude, t = l > 0 ? Mathf.Clamp01(Vector3.Dot(p - a, ab) / l) : 0;
			return (p - (a + ab * t)).magnitude;
		}
	}

	public class Shader : Object
	{
		/// <summary>
		/// Unlike Unity, which returns null for an unknown shader name, this stub always returns a
		/// new Shader carrying the given name.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		public Shader shader;
		public Color color = Color.white;
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		public Material(Shader s) { shader = s; name = s != null ? s.name : ""; }
		public Material(Material m) { shader = m.shader; color = m.color; name = m.name; foreach (var kv in m.textures) textures[kv.Key] = kv.Value; }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		/// <summary>
		/// Answers from a fixed pair of names and ignores the shader, while Unity checks the
		/// material's shader for the property.
		/// </summary>
		public bool HasProperty(string n) { return n == "_MainTex" || n == "_Color"; }
		public void SetTexture(string n, Texture t) { textures[n] = t; }
		public Texture GetTexture(string n) { return textures.TryGetValue(n, out Texture t) ? t : null; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		/// <summary>
		/// A plain field in this stub: reading it gives the shared material itself, whereas Unity's
		/// Renderer.material getter hands back a per-renderer copy.
		/// </summary>
		public Material material;
		internal override Component CloneFor(GameObject g)
		{
			Renderer r = (Renderer)base.CloneFor(g);
			if (material != null) r.material = new Material(material);
			return r;
		}
	}
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer
	{
		public bool updateWhenOffscreen;
		public Mesh sharedMesh;
	}
	public class MeshFilter : Component
	{
		Mesh m_Mesh;
		public Mesh mesh { get { return m_Mesh ?? (m_Mesh = new Mesh()); } set { m_Mesh = value; } }
		/// <summary>
		/// Both properties share one field here, unlike Unity, where MeshFilter.mesh returns a
		/// private copy of sharedMesh.
		/// </summary>
		public Mesh sharedMesh { get { return mesh; } set { mesh = value; } }
	}
	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public Vector2[] uv = new Vector2[0];
		public int[] triangles = new int[0];
		public Color[] colors = new Color[0];
		public void Clear() { vertices = new Vector3[0]; uv = new Vector2[0]; triangles = new int[0]; colors = new Color[0]; }
		/// <summary>
		/// Does nothing in this stub; Unity computes the mesh bounds from its vertices.
		/// </summary>
		public void RecalculateBounds() { }
	}

	public class Texture : Object
	{
		public virtual int width { get; protected set; }
		public virtual int height { get; protected set; }
		public TextureWrapMode wrapMode;
	}

	public class Texture2D : Texture
	{
		Color[] pixels;
		public Texture2D(int width, int height) { Resize(width, height); }
		void Resize(int w, int h) { this.width = w; this.height = h; pixels = new Color[w * h]; }
		/// <summary>
		/// Always clamps out-of-range coordinates; Unity clamps or repeats them according to
		/// wrapMode.
		/// </summary>
		public Color GetPixel(int x, int y) { return pixels[Mathf.Clamp(y, 0, height - 1) * width + Mathf.Clamp(x, 0, width - 1)]; }
		public void SetPixel(int x, int y, Color c) { if (x >= 0 && y >= 0 && x < width && y < height) pixels[y * width + x] = c; }
		/// <summary>
		/// Empty in this stub; in Unity, Apply uploads the pixel changes to the GPU.
		/// </summary>
		public void Apply() { }
		// Decodes a PNG (or other image) through StbImageSharp; rows are stored bottom-up as in Unity.
		public bool LoadImage(byte[] data)
		{
			try
			{
				StbImageSharp.ImageResult img = StbImageSharp.ImageResult.FromMemory(data, StbImageSharp.ColorComponents.RedGreenBlueAlpha);
				Resize(img.Width, img.Height);
				for (int y = 0; y < img.Height; y++)
					for (int x = 0; x < img.Width; x++)
					{
						int i = ((img.Height - 1 - y) * img.Width + x) * 4;
						pixels[y * width + x] = new Color(img.Data[i] / 255f, img.Data[i + 1] / 255f, img.Data[i + 2] / 255f, img.Data[i + 3] / 255f);
					}
				return true;
			}
			catch (Exception) { return false; }
		}
	}

	public class TextAsset : Object
	{
		public byte[] bytes = new byte[0];
		public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }
	}

	public class Font : Object { }

	public class AnimationClip : Object
	{
		public float length;
	}

	public class AnimationState
	{
		public string name;
		public AnimationClip clip;
		public float time, speed = 1, weight = 1;
		public float length { get { return clip.length; } }
		public bool enabled;
		public int layer;
		public WrapMode wrapMode;
		public AnimationBlendMode blendMode;
	}

	// Clips come from the model; a playing state's time grows by deltaTime * speed each frame.
	public class Animation : Behaviour, IEnumerable
	{
		internal Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public WrapMode wrapMode;
		public AnimationState this[string name] { get { return name != null && states.TryGetValue(name, out AnimationState s) ? s : null; } }
		public IEnumerator GetEnumerator() { return states.Values.ToList().GetEnumerator(); }
		public void AddClip(string name, float length) { states[name] = new AnimationState { name = name, clip = new AnimationClip { name = name, length = length }, wrapMode = wrapMode }; }
		public bool Play() { AnimationState s = states.Values.FirstOrDefault(); return s != null && Play(s.name); }
		public bool Play(string name)
		{
			AnimationState s = this[name];
			if (s == null) { Debug.Log("The animation state " + name + " could not be played because it couldn't be found!"); return false; }
			foreach (AnimationState o in states.Values) if (o != s && o.layer == s.layer) o.enabled = false;
			if (!s.enabled) { s.enabled = true; s.time = 0; }
			return true;
		}
		public void CrossFade(string name) { CrossFade(name, 0.3f); }
		public void CrossFade(string name, float fadeLength) { CrossFade(name, fadeLength, PlayMode.StopSameLayer); }
		public void CrossFade(string name, float fadeLength, PlayMode mode)
		{
			// Ignores fadeLength and mode: the clip switches at once through Play, with no blend
			// over time as in Unity.
			Play(name);
		}
		public void Stop() { foreach (AnimationState s in states.Values) { s.enabled = false; s.time = 0; } }
		public void Stop(string name) { AnimationState s = this[name]; if (s != null) { s.enabled = false; s.time = 0; } }
		public bool IsPlaying(string name) { AnimationState s = this[name]; return s != null && s.enabled; }
		public bool isPlaying { get { return states.Values.Any(s => s.enabled); } }
		/// <summary>
		/// Does nothing here; Unity poses the object at the current state times.
		/// </summary>
		public void Sample() { }
		internal void Advance(float dt)
		{
			// A playing clip poses the bones below it, as a skeletal clip does each frame: here each
			// bone goes back to its rest rotation, and LateUpdate may turn it from there.
			if (isPlaying) foreach (Transform t in gameObject.GetComponentsInChildren(typeof(Transform))) if (t.restRotation.HasValue) t.localRotation = t.restRotation.Value;
			foreach (AnimationState s in states.Values.Where(s => s.enabled))
			{
				s.time += dt * s.speed;
				WrapMode w = s.wrapMode == WrapMode.Default ? wrapMode : s.wrapMode;
				if (s.time >= s.length && w != WrapMode.Loop && w != WrapMode.ClampForever && w != WrapMode.PingPong) { s.enabled = false; s.time = 0; }
			}
		}
		internal override Component CloneFor(GameObject g)
		{
			Animation a = (Animation)base.CloneFor(g);
			a.states = states.ToDictionary(kv => kv.Key, kv => new AnimationState { name = kv.Value.name, clip = kv.Value.clip, wrapMode = kv.Value.wrapMode });
			return a;
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		bool playing;
		public AudioClip clip;
		public float volume = 1, pitch = 1;
		public bool loop, mute;
		public bool isPlaying { get { return playing; } }
		/// <summary>
		/// No sound is played: Play only sets the flag and logs, so isPlaying stays true until Stop
		/// or Pause, unlike Unity, where it turns false when a non-looping clip ends.
		/// </summary>
		public void Play() { playing = true; Host.Out("[audio] play " + name); }
		public void Stop() { if (playing) Host.Out("[audio] stop " + name); playing = false; }
		public void Pause() { playing = false; }
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public Font font;
		public Material material = new Material((Shader)null);
		public Vector2 pixelOffset;
		public TextAnchor anchor;
		public TextAlignment alignment;
		public int fontSize;
	}

	public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
	public enum AnimationBlendMode { Blend = 0, Additive = 1 }
	public enum TextureWrapMode { Repeat, Clamp }
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
	public enum TextAlignment { Left, Center, Right }
}
