// Stand-in for the Unity engine (UnityEngine): the player loop that runs the game's scripts. It holds the live
// objects, loads scenes, runs frames (Awake, OnEnable, Start, FixedUpdate, Update, coroutines, LateUpdate, OnGUI),
// SendMessage by name, Instantiate, Destroy, the GUI button passes, the physics casts and the blank
// placeholders for scene content that the scenes do not name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		public const float FrameTime = 1f / 60f;

		// The scenes by build index: a name and what builds its root objects.
		public static readonly List<KeyValuePair<string, Action>> Scenes = new List<KeyValuePair<string, Action>>();
		public static Action<string> Output = Console.WriteLine;
		public static bool QuitRequested;
		public static int LoadedLevel;

		private static readonly List<GameObject> roots = new List<GameObject>();
		private static readonly List<Component> all = new List<Component>();
		private static readonly List<Coroutine> coroutines = new List<Coroutine>();
		private static readonly List<Tuple<Object, float>> destroys = new List<Tuple<Object, float>>();
		private static readonly HashSet<Animation> animations = new HashSet<Animation>();
		private static readonly Dictionary<string, Type> componentTypes = new Dictionary<string, Type>();
		private static readonly Dictionary<Tuple<Type, string>, MethodInfo[]> methods = new Dictionary<Tuple<Type, string>, MethodInfo[]>();
		private static List<MonoBehaviour> pendingAwake;
		private static int pendingLoad = -1;
		private static AsyncOperation asyncLoad;
		private static float fixedTime;
		private static int placeholderCount;

		// GUI passes: 0 draw (buttons false, RepeatButton while held), 1 layout (rects recorded), 2 event (the winner).
		private static int guiPass;
		private static int guiIndex;
		private static readonly List<Tuple<int, Rect, bool>> guiRects = new List<Tuple<int, Rect, bool>>();
		private static int guiWinner = -1;
		// The control a touch began on (as Unity's hot control): a button fires on release only if it was pressed.
		private static int guiPressed = -1;

		// ---- objects ----

		internal static void AddRoot(GameObject go) { if (!roots.Contains(go)) roots.Add(go); }
		internal static void RemoveRoot(GameObject go) { roots.Remove(go); }

		internal static IEnumerable<T> AllComponents<T>() where T : Component
		{
			return all.OfType<T>().Where(c => !c.destroyed && c.gameObject.activeInHierarchy).ToList();
		}

		public static IEnumerable<Transform> Walk(Transform t)
		{
			yield return t;
			foreach (Transform c in t.children.ToList())
				foreach (Transform d in Walk(c)) yield return d;
		}

		public static GameObject FindActive(string name)
		{
			// Matches by name alone, roots first and then depth-first under active roots; a
			// slash-separated path finds only an object with that very name, unlike Unity's
			// GameObject.Find, which walks it as a path.
			GameObject root = roots.FirstOrDefault(r => r.name == name && r.activeInHierarchy);
			if (root != null) return root;
			foreach (GameObject r in roots.ToList())
			{
				if (!r.activeInHierarchy) continue;
				Transform hit = Walk(r.transform).FirstOrDefault(t => t.name == name && t.gameObject.activeInHierarchy);
				if (hit != null) return hit.gameObject;
			}
			return null;
		}

		// A new asset object (a prefab): not in the scene, its scripts not run until it is instantiated.
		public static GameObject NewAsset(string name) { return new GameObject(name, false); }

		// Makes a blank child at its own spot: a low-discrepancy point around its parent (in front of a camera).
		internal static Transform MakePlaceholder(Transform parent, string name)
		{
			int k = ++placeholderCount;
			GameObject go = new GameObject(name, !parent.gameObject.isAsset);
			go.transform.SetParentKeepLocal(parent);
			go.layer = parent.gameObject.layer;
			float z = parent.gameObject.components.Any(c => c is Camera) ? 10f : 0f;
			go.transform.localPosition = new Vector3((Halton(k, 2) - 0.5f) * 4f, (Halton(k, 3) - 0.5f) * 2.6f, z);
			return go.transform;
		}

		private static float Halton(int i, int b)
		{
			float f = 1f, r = 0f;
			while (i > 0) { f /= b; r += f * (i % b); i /= b; }
			return r;
		}

		// The component of that type if the object has one, without making a blank one.
		public static T Existing<T>(GameObject go) where T : Component
		{
			return go.components.OfType<T>().FirstOrDefault(c => !c.destroyed);
		}

		internal static Type ComponentType(string name)
		{
			if (componentTypes.Count == 0)
			{
				foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
				{
					Type[] types;
					try { types = asm.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
					foreach (Type t in types)
						if (typeof(Component).IsAssignableFrom(t) && !componentTypes.ContainsKey(t.Name)) componentTypes[t.Name] = t;
				}
			}
			Type found;
			return componentTypes.TryGetValue(name, out found) ? found : null;
		}

		// The component of that type, or for an engine component a blank one made on the spot; game scripts are only
		// where a scene or a script put them.
		internal static Component GetOrMake(GameObject go, Type type)
		{
			if (type == null) return null;
			Component c = go.components.FirstOrDefault(x => !x.destroyed && type.IsAssignableFrom(x.GetType()));
			if (c != null || go.destroyed) return c;
			if (type.Assembly != typeof(PlayerLoop).Assembly || typeof(MonoBehaviour).IsAssignableFrom(type)) return null;
			// From here a missing engine component is made blank on the spot, a Renderer or
			// Collider as a concrete kind; Unity gives null for a component that is not there.
			if (type == typeof(Renderer)) type = typeof(MeshRenderer);
			if (type == typeof(Collider)) type = typeof(BoxCollider);
			if (type.IsAbstract || type == typeof(Behaviour) || type == typeof(Component)) return null;
			return AddComponent(go, type);
		}

		internal static Component AddComponent(GameObject go, Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObjectValue = go;
			go.components.Add(c);
			all.Add(c);
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null)
			{
				if (pendingAwake != null) pendingAwake.Add(mb);
				else if (go.activeInHierarchy) Awake(mb);
			}
			return c;
		}

		// Public asset fields the inspector would have filled get blank assets; arrays keep their length.
		private static void FillAssets(object script)
		{
			foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				Type t = f.FieldType;
				if (t.IsArray && f.GetValue(script) is Array arr && IsAsset(t.GetElementType()))
				{
					for (int i = 0; i < arr.Length; i++)
						if (arr.GetValue(i) == null) arr.SetValue(Blank(t.GetElementType(), f.Name + "[" + i + "]"), i);
				}
				else if (IsAsset(t) && f.GetValue(script) == null) f.SetValue(script, Blank(t, f.Name));
			}
		}

		private static bool IsAsset(Type t)
		{
			return t == typeof(Material) || typeof(Texture).IsAssignableFrom(t) || t == typeof(GUIStyleState);
		}

		private static object Blank(Type t, string name)
		{
			object o = Activator.CreateInstance(t);
			if (o is Object) ((Object)o).name = name;
			return o;
		}

		// ---- script calls ----

		private static MethodInfo[] Methods(Type t, string name)
		{
			var key = Tuple.Create(t, name);
			MethodInfo[] found;
			if (!methods.TryGetValue(key, out found))
			{
				var list = new List<MethodInfo>();
				for (Type x = t; x != null && x != typeof(MonoBehaviour); x = x.BaseType)
					list.AddRange(x.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(m => m.Name == name && !list.Any(l => l.GetBaseDefinition() == m.GetBaseDefinition())));
				methods[key] = found = list.ToArray();
			}
			return found;
		}

		private static readonly HashSet<string> reported = new HashSet<string>();

		private static object Run(MonoBehaviour target, MethodInfo m, object[] args)
		{
			try
			{
				return m.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Exception x = e.InnerException;
				string where = x.GetType().Name + (x.StackTrace ?? "").Split('\n')[0];
				// An exception is printed only the first time its type and top stack line are
				// seen, and later ones are dropped silently; Unity logs every occurrence.
				if (!reported.Add(where)) return null;
				Output(x.GetType().Name + ": " + x.Message + " (" + target.GetType().Name + "." + m.Name + ")" + Environment.NewLine +
					string.Join(Environment.NewLine, (x.StackTrace ?? "").Split('\n').Take(3).Select(s => s.TrimEnd())));
				return null;
			}
		}

		// Calls a message with no argument (or with one where the method takes one); a returned IEnumerator runs as a coroutine.
		internal static void Call(Component c, string name, params object[] args)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null) return;
			foreach (MethodInfo m in Methods(mb.GetType(), name))
			{
				ParameterInfo[] p = m.GetParameters();
				if (p.Length != args.Length && !(p.Length == 0)) continue;
				object r = Run(mb, m, p.Length == 0 ? new object[0] : args);
				if (r is IEnumerator) StartCoroutine(mb, (IEnumerator)r);
				return;
			}
		}

		private static void Awake(MonoBehaviour mb)
		{
			if (mb.awoken) return;
			mb.awoken = true;
			FillAssets(mb);
			Call(mb, "Awake");
			if (mb.enabled && !mb.destroyed) Call(mb, "OnEnable");
		}

		internal static void ActivationChanged(GameObject go, bool nowActive)
		{
			foreach (Transform t in Walk(go.transform))
				foreach (MonoBehaviour mb in t.gameObject.components.OfType<MonoBehaviour>().ToList())
				{
					if (nowActive && t.gameObject.activeInHierarchy) { if (!mb.awoken) Awake(mb); else if (mb.enabled) Call(mb, "OnEnable"); }
					else if (!nowActive && mb.awoken && mb.enabled) Call(mb, "OnDisable");
				}
		}

		public static void SendMessage(GameObject go, string name, object value, bool hasValue)
		{
			foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
			{
				MethodInfo[] ms = Methods(mb.GetType(), name);
				MethodInfo m = (hasValue ? ms.FirstOrDefault(x => x.GetParameters().Length == 1) : null) ?? ms.FirstOrDefault(x => x.GetParameters().Length == 0);
				if (m == null) continue;
				Run(mb, m, m.GetParameters().Length == 1 ? new[] { value } : new object[0]);
				// Stops at the first script that has a matching method; Unity calls the method on
				// every script of the object that has one.
				return;
			}
			Output("SendMessage " + name + " has no receiver!");
		}

		private static List<MonoBehaviour> Running()
		{
			return all.OfType<MonoBehaviour>().Where(m => !m.destroyed && m.enabled && m.awoken && m.gameObject.activeInHierarchy).ToList();
		}

		private static void Each(string message)
		{
			foreach (MonoBehaviour mb in Running())
				if (mb.started && !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy) Call(mb, message);
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine co = new Coroutine { routine = routine, owner = owner };
			Step(co);
			if (!co.done) coroutines.Add(co);
			return co;
		}

		private static void Step(Coroutine co)
		{
			try
			{
				if (co.routine.MoveNext()) co.waitingFor = co.routine.Current;
				else co.done = true;
			}
			catch (Exception x)
			{
				co.done = true;
				Output(x.GetType().Name + ": " + x.Message + " (coroutine of " + co.owner.GetType().Name + ")");
			}
		}

		private static void ResumeCoroutines(bool fixedStep)
		{
			foreach (Coroutine co in coroutines.ToList())
			{
				if (co.done || co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) { co.done = true; continue; }
				object w = co.waitingFor;
				// Only WaitForFixedUpdate and an unfinished AsyncOperation hold a coroutine back;
				// any other yielded value, a Coroutine included, resumes on the next frame,
				// whereas Unity waits for a yielded Coroutine to finish.
				bool ready = fixedStep ? w is WaitForFixedUpdate :
					!(w is WaitForFixedUpdate) && (!(w is AsyncOperation) || ((AsyncOperation)w).isDone);
				if (ready) Step(co);
			}
			coroutines.RemoveAll(c => c.done);
		}

		internal static void Animate(Animation a) { animations.Add(a); }

		// ---- destroy and instantiate ----

		internal static void ScheduleDestroy(Object o, float t) { destroys.Add(Tuple.Create(o, Time.time + t)); }

		private static void RunDestroys(bool all)
		{
			foreach (var d in destroys.Where(d => all || d.Item2 <= Time.time).ToList())
			{
				destroys.Remove(d);
				DestroyNow(d.Item1);
			}
		}

		private static void DestroyNow(Object o)
		{
			if (o.destroyed) return;
			void Gone(Component c)
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && mb.awoken && mb.enabled && c.gameObject.activeInHierarchy) Call(c, "OnDisable");
				if (mb != null && mb.awoken) Call(c, "OnDestroy");
				c.destroyed = true;
				all.Remove(c);
			}
			GameObject go = o as GameObject;
			if (go == null)
			{
				Component comp = o as Component;
				if (comp != null) { Gone(comp); comp.gameObject.components.Remove(comp); }
				o.destroyed = true;
				return;
			}
			foreach (Transform t in Walk(go.transform).Reverse())
			{
				foreach (Component c in t.gameObject.components.ToList()) Gone(c);
				t.gameObject.destroyed = true;
			}
			if (go.transform.parent != null)
			{
				go.transform.parent.children.Remove(go.transform);
				go.transform.parent.destroyedChildren.Add(go.name);
			}
			roots.Remove(go);
		}

		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original as GameObject ?? (original as Component)?.gameObject;
			if (source == null) throw new ArgumentException("The Object you want to instantiate is null.");
			var map = new Dictionary<object, object>();
			bool outer = pendingAwake == null;
			if (outer) pendingAwake = new List<MonoBehaviour>();
			GameObject copy = CloneTree(source, null, map);
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			foreach (var pair in map.ToList())
			{
				if (!(pair.Value is MonoBehaviour)) continue;
				foreach (FieldInfo f in pair.Value.GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
				{
					object v = f.GetValue(pair.Value);
					object mapped;
					if (v != null && map.TryGetValue(v, out mapped)) f.SetValue(pair.Value, mapped);
				}
			}
			if (outer) FlushAwake();
			object result;
			return map.TryGetValue(original, out result) ? (Object)result : copy;
		}

		private static GameObject CloneTree(GameObject source, Transform parent, Dictionary<object, object> map)
		{
			GameObject copy = new GameObject(parent != null ? source.name : source.name + "(Clone)", true);
			map[source] = copy;
			copy.activeSelfValue = source.activeSelfValue;
			copy.layer = source.layer;
			copy.tag = source.tag;
			if (parent != null) copy.transform.SetParentKeepLocal(parent);
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			map[source.transform] = copy.transform;
			foreach (Component c in source.components.Skip(1).Where(c => !c.destroyed))
			{
				Component n = (Component)CloneObject(c);
				n.gameObjectValue = copy;
				copy.components.Add(n);
				all.Add(n);
				map[c] = n;
				if (n is MonoBehaviour) { ((MonoBehaviour)n).awoken = false; ((MonoBehaviour)n).started = false; pendingAwake.Add((MonoBehaviour)n); }
			}
			foreach (Transform child in source.transform.children.ToList())
				if (!child.destroyed) CloneTree(child.gameObject, copy.transform, map);
			return copy;
		}

		private static readonly MethodInfo memberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
		/// <summary>
		/// MemberwiseClone copies shallowly, so an array or list field is the same object in the
		/// original and the copy, and references inside it are not remapped; Unity gives the copy
		/// its own serialized arrays.
		/// </summary>
		private static object CloneObject(object o) { return memberwiseClone.Invoke(o, null); }

		private static void FlushAwake()
		{
			List<MonoBehaviour> list = pendingAwake;
			pendingAwake = null;
			foreach (MonoBehaviour mb in list)
				if (!mb.destroyed && mb.gameObject.activeInHierarchy) Awake(mb);
		}

		// ---- scenes ----

		public static string SceneName(int index) { return index >= 0 && index < Scenes.Count ? Scenes[index].Key : ""; }
		public static int SceneIndex(string name) { return Scenes.FindIndex(s => s.Key == name); }

		internal static void RequestLoad(int index) { pendingLoad = index; }

		internal static AsyncOperation LoadAsync(int index)
		{
			asyncLoad = new AsyncOperation { level = index };
			return asyncLoad;
		}

		// Builds a scene's roots; their scripts wake in the order they were added.
		public static void LoadNow(int index)
		{
			RunDestroys(true);
			foreach (GameObject r in roots.ToList())
				if (!r.keepOnLoad) DestroyNow(r);
			coroutines.RemoveAll(c => c.owner.destroyed);
			List<MonoBehaviour> survivors = Running();
			LoadedLevel = index;
			pendingAwake = new List<MonoBehaviour>();
			Scenes[index].Value();
			FlushAwake();
			// OnLevelWasLoaded goes only to scripts that lived through the load; in Unity the new
			// scene's scripts get it too.
			foreach (MonoBehaviour mb in survivors)
				if (!mb.destroyed) Call(mb, "OnLevelWasLoaded", index);
		}

		// ---- frames ----

		public static void Frame()
		{
			// Each frame advances exactly one sixtieth of a second times timeScale, not the
			// measured wall-clock time Unity uses.
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.time += Time.deltaTime;

			foreach (MonoBehaviour mb in Running())
			{
				if (mb.started || mb.destroyed) continue;
				mb.started = true;
				Call(mb, "Start");
			}

			fixedTime += Time.deltaTime;
			while (fixedTime >= Time.fixedDeltaTime && Time.fixedDeltaTime > 0f)
			{
				fixedTime -= Time.fixedDeltaTime;
				Each("FixedUpdate");
				ResumeCoroutines(true);
			}

			Each("Update");
			ResumeCoroutines(false);
			foreach (Animation a in animations.ToList())
				if (a.destroyed || !a.Tick(Time.deltaTime)) animations.Remove(a);
			Each("LateUpdate");
			RunGui();

			if (asyncLoad != null)
			{
				// Progress climbs 0.15 a frame and the scene loads once it reaches 0.9, so an
				// asynchronous load takes about six frames however large the scene is.
				asyncLoad.progress = Math.Min(0.9f, asyncLoad.progress + 0.15f);
				if (asyncLoad.progress >= 0.9f)
				{
					AsyncOperation op = asyncLoad;
					asyncLoad = null;
					LoadNow(op.level);
					op.progress = 1f;
					op.isDone = true;
				}
			}
			RunDestroys(false);
			if (pendingLoad >= 0)
			{
				int level = pendingLoad;
				pendingLoad = -1;
				LoadNow(level);
			}
			// A key pressed before a frame counts as down for that frame only and as released in
			// the next.
			Input.keysUp.Clear();
			foreach (string k in Input.keysDown) Input.keysUp.Add(k);
			Input.keysDown.Clear();
		}

		public static void PressKey(string key) { Input.keysDown.Add(key.ToLowerInvariant()); }

		public static void ApplicationPause(bool paused)
		{
			foreach (MonoBehaviour mb in Running()) Call(mb, "OnApplicationPause", paused);
		}

		private static void RunGui()
		{
			// OnGUI runs once a frame, or twice when the mouse is pressed or released, instead of
			// Unity's several calls per frame, one for each event.
			bool press = Input.GetMouseButtonDown(0), release = Input.GetMouseButtonUp(0);
			guiRects.Clear();
			guiWinner = -1;
			if (press || release)
			{
				guiPass = 1;
				GuiPass();
				Vector2 p = GuiPoint;
				var hit = guiRects.Where(r => r.Item2.Contains(p))
					.OrderBy(r => (r.Item2.center - p).magnitude).FirstOrDefault();
				int at = hit == null ? -1 : hit.Item1;
				if (press) guiPressed = at;
				else if (hit != null && !hit.Item3 && at == guiPressed) guiWinner = at;
				guiPass = release ? 2 : 0;
			}
			else guiPass = 0;
			GuiPass();
			guiPass = 0;
		}

		private static void GuiPass()
		{
			guiIndex = 0;
			Each("OnGUI");
		}

		private static Vector2 GuiPoint { get { return new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y); } }

		internal static bool GuiButton(Rect r, bool repeat)
		{
			int index = guiIndex++;
			if (guiPass == 1) { guiRects.Add(Tuple.Create(index, r, repeat)); return false; }
			if (guiPass == 2) return !repeat && index == guiWinner;
			return repeat && Input.GetMouseButton(0) && r.Contains(GuiPoint);
		}

		// ---- physics ----

		internal static bool Cast(Vector3 origin, Vector3 dir, float distance, int mask, out RaycastHit hit)
		{
			hit = new RaycastHit();
			float best = float.MaxValue;
			dir = dir.normalized;
			// Only box colliders are tested; any other kind of collider is never hit here, unlike
			// in Unity's physics.
			foreach (BoxCollider b in AllComponents<BoxCollider>())
			{
				if (!b.enabled || (mask & (1 << b.gameObject.layer)) == 0) continue;
				Transform t = b.transform;
				Quaternion inv = Quaternion.Inverse(t.rotation);
				Vector3 s = t.lossyScale;
				Vector3 half = new Vector3(Math.Abs(b.size.x * s.x) / 2f, Math.Abs(b.size.y * s.y) / 2f, Math.Abs(b.size.z * s.z) / 2f);
				Vector3 o = inv * (origin - t.TransformPoint(b.center));
				Vector3 d = inv * dir;
				// A ray that starts inside a box hits it at distance zero with a zero normal,
				// whereas a Unity raycast ignores colliders that contain its origin.
				float enter = 0f, exit = distance;
				int axis = -1;
				float[] oo = { o.x, o.y, o.z }, dd = { d.x, d.y, d.z }, hh = { half.x, half.y, half.z };
				bool miss = false;
				for (int i = 0; i < 3 && !miss; i++)
				{
					if (Math.Abs(dd[i]) < 1E-07f) { if (Math.Abs(oo[i]) > hh[i]) miss = true; continue; }
					float a = (-hh[i] - oo[i]) / dd[i], c = (hh[i] - oo[i]) / dd[i];
					if (a > c) { float tmp = a; a = c; c = tmp; }
					if (a > enter) { enter = a; axis = i; }
					if (c < exit) exit = c;
					if (enter > exit) miss = true;
				}
				if (miss || enter >= best) continue;
				best = enter;
				Vector3 n = Vector3.zero;
				if (axis >= 0) { float[] nn = new float[3]; nn[axis] = dd[axis] > 0 ? -1f : 1f; n = t.rotation * new Vector3(nn[0], nn[1], nn[2]); }
				hit = new RaycastHit { point = origin + dir * enter, normal = n, collider = b };
			}
			return best < float.MaxValue;
		}

		// ---- the screen point of an object: through the camera nearest to it in the hierarchy, else the main camera ----

		public static Camera CameraFor(Transform t)
		{
			for (Transform a = t; a != null; a = a.parent)
			{
				Camera c = Walk(a).Select(x => x.gameObject.components.OfType<Camera>().FirstOrDefault(k => !k.destroyed && k.enabled && k.gameObject.activeInHierarchy))
					.FirstOrDefault(k => k != null);
				if (c != null) return c;
			}
			return Camera.main;
		}
	}
}
