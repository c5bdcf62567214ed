// Stand-in for the Unity engine (UnityEngine): objects, the transform hierarchy and the components the game's
// scripts use. Scene content that the scenes do not name is made on demand as blank placeholders (see Transform.Find).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Imitates Unity's object model for the game's scripts: objects, the parent and child
	/// hierarchy with its local and world transforms, and the components the scripts read.
	/// Destruction, cloning, root bookkeeping, messages and animation ticks are handed to
	/// PlayerLoop.
	/// </summary>
	public class Object
	{
		private string objectName = "";
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		internal static bool IsNull(Object o) { return (object)o == null || o.destroyed; }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object ? this == (Object)o : (o == null && IsNull(this)); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		public static void Destroy(Object o) { Destroy(o, 0f); }
		public static void Destroy(Object o, float t) { if (!IsNull(o)) PlayerLoop.ScheduleDestroy(o, t); }
		public static void DontDestroyOnLoad(Object o)
		{
			GameObject go = o as GameObject ?? (o as Component)?.gameObject;
			// Unity honours this only for a root object or a component on one. Called on a child
			// here, it keeps the child's whole root across loads instead.
			if (go != null) go.transform.root.gameObject.keepOnLoad = true;
		}
		public static Object Instantiate(Object original) { return PlayerLoop.Clone(original, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return PlayerLoop.Clone(original, position, rotation); }
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfValue = true;
		internal bool keepOnLoad;
		internal bool isAsset;
		public int layer;
		public string tag = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, true) { }
		internal GameObject(string name, bool live)
		{
			this.name = name;
			isAsset = !live;
			components.Add(new Transform { gameObjectValue = this });
			if (live) PlayerLoop.AddRoot(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeSelfValue; } }
		public bool activeInHierarchy
		{
			get { return activeSelfValue && !isAsset && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (activeSelfValue == value) return;
			bool before = activeInHierarchy;
			activeSelfValue = value;
			if (before != activeInHierarchy) PlayerLoop.ActivationChanged(this, !before);
		}

		public static GameObject Find(string path)
		{
			string[] parts = path.Split('/');
			GameObject first = PlayerLoop.FindActive(parts[0]);
			if (first == null || parts.Length == 1) return first;
			Transform t = first.transform.Find(string.Join("/", parts, 1, parts.Length - 1));
			return t == null ? null : t.gameObject;
		}

		public Component GetComponent(Type type) { return PlayerLoop.GetOrMake(this, type); }
		public Component GetComponent(string type) { return PlayerLoop.GetOrMake(this, PlayerLoop.ComponentType(type)); }
		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component AddComponent(Type type) { return PlayerLoop.AddComponent(this, type); }

		public void SendMessage(string method) { PlayerLoop.SendMessage(this, method, null, false); }
		public void SendMessage(string method, object value) { PlayerLoop.SendMessage(this, method, value, true); }
	}

	public class Component : Object
	{
		internal GameObject gameObjectValue;
		public GameObject gameObject { get { return gameObjectValue; } }
		public Transform transform { get { return gameObjectValue.transform; } }
		public override string name { get { return gameObjectValue.name; } set { gameObjectValue.name = value; } }
		public string tag { get { return gameObjectValue.tag; } set { gameObjectValue.tag = value; } }
		public Component GetComponent(Type type) { return gameObjectValue.GetComponent(type); }
		public Component GetComponent(string type) { return gameObjectValue.GetComponent(type); }
		public T GetComponent<T>() { return gameObjectValue.GetComponent<T>(); }
		public void SendMessage(string method, object value) { gameObjectValue.SendMessage(method, value); }
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform parentValue;
		internal readonly List<Transform> children = new List<Transform>();
		internal readonly HashSet<string> destroyedChildren = new HashSet<string>();
		private Vector3 localPositionValue;
		private Quaternion localRotationValue = Quaternion.identity;
		private Vector3? localEulerHint = Vector3.zero;
		private Vector3 localScaleValue = Vector3.one;

		// Like Unity's, a new parent keeps the object's world position, rotation and scale.
		public Transform parent
		{
			get { return parentValue; }
			set
			{
				Vector3 p = position, s = lossyScale;
				Quaternion r = rotation, from = parentValue == null ? Quaternion.identity : parentValue.rotation;
				SetParentKeepLocal(value);
				position = p;
				Quaternion to = value == null ? Quaternion.identity : value.rotation;
				if (from.x != to.x || from.y != to.y || from.z != to.z || from.w != to.w) rotation = r;
				Vector3 ps = value == null ? Vector3.one : value.lossyScale;
				localScale = new Vector3(ps.x == 0 ? s.x : s.x / ps.x, ps.y == 0 ? s.y : s.y / ps.y, ps.z == 0 ? s.z : s.z / ps.z);
			}
		}

		internal void SetParentKeepLocal(Transform value)
		{
			bool wasRoot = parentValue == null;
			if (parentValue != null) parentValue.children.Remove(this);
			parentValue = value;
			if (value != null) value.children.Add(this);
			if (wasRoot && value != null) PlayerLoop.RemoveRoot(gameObject);
			if (!wasRoot && value == null && !gameObject.isAsset) PlayerLoop.AddRoot(gameObject);
		}

		public Transform root { get { Transform t = this; while (t.parentValue != null) t = t.parentValue; return t; } }
		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }

		public Vector3 localPosition { get { return localPositionValue; } set { localPositionValue = value; } }
		public Vector3 localScale { get { return localScaleValue; } set { localScaleValue = value; } }
		public Quaternion localRotation
		{
			get { return localRotationValue; }
			set { localRotationValue = value.normalizedOrIdentity; localEulerHint = null; }
		}
		public Vector3 localEulerAngles
		{
			// Gives back the angles last set exactly as given, so (0, 0, -10) reads as (0, 0,
			// -10). Unity rebuilds them from the rotation and gives (0, 0, 350).
			get { return localEulerHint ?? localRotationValue.eulerAngles; }
			set { localRotationValue = Quaternion.Euler(value); localEulerHint = value; }
		}
		public Quaternion rotation
		{
			get { return parentValue == null ? localRotationValue : parentValue.rotation * localRotationValue; }
			set { localRotation = parentValue == null ? value : Quaternion.Inverse(parentValue.rotation) * value; }
		}
		public Vector3 lossyScale { get { return parentValue == null ? localScaleValue : Vector3.Scale(parentValue.lossyScale, localScaleValue); } }
		public Vector3 position
		{
			get { return parentValue == null ? localPositionValue : parentValue.TransformPoint(localPositionValue); }
			set { localPositionValue = parentValue == null ? value : parentValue.InverseTransformPoint(value); }
		}
		public Vector3 up { get { return rotation * Vector3.up; } set { rotation = Quaternion.FromToUp(value); } }

		public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 l = Quaternion.Inverse(rotation) * (p - position);
			Vector3 s = lossyScale;
			return new Vector3(s.x == 0 ? 0 : l.x / s.x, s.y == 0 ? 0 : l.y / s.y, s.z == 0 ? 0 : l.z / s.z);
		}
		public void Rotate(Vector3 euler) { localRotation = localRotationValue * Quaternion.Euler(euler); }
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }

		// Finds the child at a path. A path part that the scene does not hold is made as a blank placeholder,
		// each at its own spot, unless a child of that name was destroyed.
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				Transform next = t.children.FirstOrDefault(c => !c.destroyed && !c.gameObject.destroyed && c.name == part);
				// Unity returns null for a missing child; this carries on with a new placeholder
				// instead.
				if (next == null)
				{
					if (t.destroyedChildren.Contains(part) || t.gameObject.destroyed) return null;
					next = PlayerLoop.MakePlaceholder(t, part);
				}
				t = next;
			}
			return t;
		}
		public Transform FindChild(string path) { return Find(path); }
	}

	public class Behaviour : Component
	{
		private bool enabledValue = true;
		public bool enabled
		{
			get { return enabledValue; }
			set
			{
				if (enabledValue == value) return;
				enabledValue = value;
				if (this is MonoBehaviour && gameObject != null && gameObject.activeInHierarchy) PlayerLoop.Call(this, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class Coroutine
	{
		internal IEnumerator routine;
		internal object waitingFor;
		internal MonoBehaviour owner;
		internal bool done;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		public static void print(object message) { Debug.Log(message); }
		public Coroutine StartCoroutine(IEnumerator routine) { return PlayerLoop.StartCoroutine(this, routine); }
	}

	public class Material : Object
	{
		public Texture mainTexture;
		public Color color = Color.white;
		public Vector2 mainTextureOffset;
		public Vector2 mainTextureScale = new Vector2(1, 1);
		/// <summary>
		/// The property name is ignored and the main color always changes. Unity sets only the
		/// named shader property, and only "_Color" shows up in color.
		/// </summary>
		public void SetColor(string property, Color value) { color = value; }
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }

	public class TextAsset : Object
	{
		public string text;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		private Material materialValue;
		public Material material { get { return materialValue ?? (materialValue = new Material { name = name }); } set { materialValue = value; } }
	}
	public class MeshRenderer : Renderer { }
	public class TrailRenderer : Renderer
	{
		public float time;
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class GUIText : Behaviour
	{
		public string text = "";
	}

	public class LensFlare : Behaviour
	{
		public float brightness = 1f;
		public Color color = Color.white;
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}
	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		public Vector3 center;
	}

	public class ParticleSystem : Component
	{
		public bool enableEmission = true;
		public float playbackSpeed = 1f;
		/// <summary>
		/// Empty here; Unity's Play starts the system emitting.
		/// </summary>
		public void Play() { }
	}

	public class ParticleEmitter : Component
	{
		public float minEmission;
		public float maxEmission;
	}

	// Plays no sound: it keeps the state the scripts read and prints what starts and stops.
	public class AudioSource : Behaviour
	{
		public float volume = 1f;
		public float pitch = 1f;
		public bool loop;
		internal float endTime;
		private bool playing;
		private bool paused;

		public bool isPlaying { get { return playing && !paused && (loop || Time.time < endTime); } }
		public void Play()
		{
			if (!isPlaying) Debug.Log("Sound: " + name);
			playing = true;
			paused = false;
			// Each sound counts as one second long, whatever its clip. Unity's isPlaying follows
			// the clip's own length.
			endTime = Time.time + 1f;
		}
		public void Stop()
		{
			if (isPlaying && loop) Debug.Log("Sound stopped: " + name);
			playing = false;
			paused = false;
		}
		public void Pause() { if (playing) paused = true; }
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1f;
	}

	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
	public enum QueueMode { CompleteOthers = 0 }
	public enum WrapMode { Loop = 2, ClampForever = 8 }

	public class AnimationState
	{
		public float speed = 1f;
		// Set on the clip in the scene: ClampForever holds the last frame at its end and keeps playing; Loop starts over.
		public WrapMode wrapMode;
		public float length = 1f;
		public float time;
		internal bool playing;
		public float normalizedTime { get { return time / length; } set { time = value * length; } }
	}

	// Keeps each clip's time and the queue; a clip lasts a second of game time at speed 1 and does not loop (one set
	// to ClampForever goes on playing at its end, one set to Loop starts over).
	public class Animation : Behaviour
	{
		private readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		private readonly List<string> queue = new List<string>();

		public AnimationState this[string clip]
		{
			get
			{
				AnimationState s;
				if (!states.TryGetValue(clip, out s)) states[clip] = s = new AnimationState();
				return s;
			}
		}
		public bool isPlaying { get { return states.Values.Any(s => s.playing); } }
		public bool IsPlaying(string clip) { return this[clip].playing; }

		public bool Play(string clip) { return Play(clip, PlayMode.StopSameLayer); }
		public bool Play(string clip, PlayMode mode)
		{
			// The mode is ignored and every clip stops; Unity's StopSameLayer stops only the clips
			// on the same layer.
			foreach (AnimationState s in states.Values) s.playing = false;
			queue.Clear();
			AnimationState st = this[clip];
			st.time = 0f;
			st.playing = true;
			PlayerLoop.Animate(this);
			return true;
		}
		/// <summary>
		/// The fade time is ignored and the clip starts at once, where Unity blends over that many
		/// seconds.
		/// </summary>
		public void CrossFade(string clip, float fade) { if (!IsPlaying(clip)) Play(clip); }
		public void CrossFadeQueued(string clip, float fade) { PlayQueued(clip); }
		public void CrossFadeQueued(string clip, float fade, QueueMode mode) { PlayQueued(clip, mode); }
		public void PlayQueued(string clip) { PlayQueued(clip, QueueMode.CompleteOthers); }
		public void PlayQueued(string clip, QueueMode mode)
		{
			if (!isPlaying) Play(clip);
			else queue.Add(clip);
		}
		public void Stop() { foreach (AnimationState s in states.Values) s.playing = false; queue.Clear(); }
		public void Rewind(string clip) { this[clip].time = 0f; }

		internal bool Tick(float dt)
		{
			foreach (AnimationState s in states.Values.Where(s => s.playing).ToList())
			{
				s.time += dt * s.speed;
				if (s.wrapMode == WrapMode.Loop && s.time >= s.length) s.time %= s.length;
				else if ((s.time >= s.length || s.time < 0f) && s.wrapMode != WrapMode.ClampForever)
				{
					s.playing = false;
					if (queue.Count > 0)
					{
						string next = queue[0];
						queue.RemoveAt(0);
						this[next].time = 0f;
						this[next].playing = true;
					}
				}
			}
			return isPlaying;
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public bool orthographic;
		public float orthographicSize = 5f;

		public static Camera main
		{
			get { return PlayerLoop.AllComponents<Camera>().FirstOrDefault(c => c.enabled && c.gameObject.tag == "MainCamera"); }
		}

		private float Focal { get { return (Screen.height / 2f) / (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2f); } }

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			if (orthographic)
			{
				float k = (Screen.height / 2f) / orthographicSize;
				return new Vector3(Screen.width / 2f + l.x * k, Screen.height / 2f + l.y * k, l.z);
			}
			float z = Math.Abs(l.z) < 1E-04f ? 1E-04f : l.z;
			return new Vector3(Screen.width / 2f + l.x * Focal / z, Screen.height / 2f + l.y * Focal / z, l.z);
		}

		public Ray ScreenPointToRay(Vector3 s)
		{
			Quaternion r = transform.rotation;
			if (orthographic)
			{
				float k = orthographicSize / (Screen.height / 2f);
				Vector3 o = transform.position + r * new Vector3((s.x - Screen.width / 2f) * k, (s.y - Screen.height / 2f) * k, 0);
				return new Ray(o, r * Vector3.forward);
			}
			Vector3 d = new Vector3((s.x - Screen.width / 2f) / Focal, (s.y - Screen.height / 2f) / Focal, 1f);
			return new Ray(transform.position, r * d);
		}
	}
}
