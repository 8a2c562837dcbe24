// Stand-in for the Unity engine (plain stand-in, not a rebuild): the driver (frames, scenes, prefabs, lifecycle, coroutines, Instantiate).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		// Debug.Log and the sounds print through this; tests may replace it.
		public static Action<string> print = Console.WriteLine;

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Component> comps = new List<Component>();
		internal static List<MonoBehaviour> scripts = new List<MonoBehaviour>();
		internal static List<Routine> routines = new List<Routine>();
		internal static List<Object> pending = new List<Object>();
		internal static List<AsyncOperation> loading = new List<AsyncOperation>();
		internal static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		internal static double time, dt;
		internal static int frame;
		static int hold;
		static bool dirty;

		static readonly Predicate<GameObject> goneObject = delegate(GameObject g){ return g._destroyed || g._asset; };
		static readonly Predicate<Component> goneComp = delegate(Component c){ return c._destroyed || c._go._asset; };
		static readonly Predicate<MonoBehaviour> goneScript = delegate(MonoBehaviour c){ return c._destroyed || c._go._asset; };
		static readonly Predicate<Routine> doneRoutine = delegate(Routine r){ return r.done; };

		// Destroys every object (no lifecycle calls), forgets scenes and prefabs, time back to 0.
		public static void Reset(){
			for (int i = 0; i < objects.Count; i++) {
				objects[i]._destroyed = true;
				for (int j = 0; j < objects[i]._comps.Count; j++) objects[i]._comps[j]._destroyed = true;
			}
			objects.Clear();
			comps.Clear();
			scripts.Clear();
			routines.Clear();
			pending.Clear();
			loading.Clear();
			scenes.Clear();
			prefabs.Clear();
			time = dt = 0;
			frame = 0;
			hold = 0;
			Time.timeScale = 1f;
			Application.loadedLevelName = "";
			Handheld.vibrations = 0;
		}

		public static void RegisterScene(string name, Action build){
			scenes[name] = build;
		}

		// Destroys the old scene (except DontDestroyOnLoad trees), then builds the new one.
		public static void LoadScene(string name){
			Action build = scenes[name];
			int n = objects.Count;
			for (int i = 0; i < n; i++) {
				GameObject g = objects[i];
				if (!g._destroyed && (object)g._tr._parent == null && !g._keep) DestroyNow(g);
			}
			Application.loadedLevelName = name;
			Build(build);
		}

		// Objects made inside get Awake/OnEnable only when build returns.
		static void Build(Action build){
			hold++;
			try {
				build();
			} finally {
				hold--;
			}
			if (hold > 0) return;
			for (int i = 0; i < comps.Count; i++) Sync(comps[i]);
		}

		// Makes go an asset (if not one yet) that Resources.Load(path) returns.
		public static void RegisterPrefab(string path, GameObject prefab){
			if (!prefab._asset) {
				prefab._tr.parent = null;
				MakeAsset(prefab);
			}
			prefabs[path] = prefab;
		}

		public static void Run(float seconds){
			int n = (int)Math.Round(seconds * 60.0);
			for (int i = 0; i < n; i++) Step();
		}

		// One frame of 1/60 s: Start, Update, coroutines, OnGUI (layout, then repaint), then destruction and scene loading.
		public static void Step(){
			frame++;
			// Each frame advances a fixed 1/60 s times timeScale, whatever targetFrameRate holds,
			// unlike Unity, whose deltaTime is the measured frame time; with timeScale 0.5, a
			// frame adds 1/120 s to Time.time.
			dt = Time.timeScale / 60.0;
			time += dt;
			int n = scripts.Count;
			for (int i = 0; i < n; i++) {
				MonoBehaviour m = scripts[i];
				if (m._live && !m._started) {
					m._started = true;
					Call(m, m._info.start);
				}
			}
			n = scripts.Count;
			for (int i = 0; i < n; i++) {
				MonoBehaviour m = scripts[i];
				if (m._live && m._started && m._update != null) Run(m._update);
			}
			n = routines.Count;
			for (int i = 0; i < n; i++) {
				Routine r = routines[i];
				if (r.done || r.frame >= frame) continue;
				if (r.wake >= 0 && time < r.wake - 1e-6) continue;
				AsyncOperation a = r.op as AsyncOperation;
				if (a != null && !a.isDone) continue;
				Advance(r);
			}
			n = scripts.Count;
			foreach (EventType type in new[] { EventType.Layout, EventType.Repaint }) {
				Event.current = new Event { type = type };
				for (int i = 0; i < n; i++) {
					MonoBehaviour m = scripts[i];
					if (m._live && m._started && m._onGUI != null) Run(m._onGUI);
				}
			}
			for (int i = 0; i < pending.Count; i++) DestroyNow(pending[i]);
			pending.Clear();
			if (dirty) {
				dirty = false;
				objects.RemoveAll(goneObject);
				comps.RemoveAll(goneComp);
				scripts.RemoveAll(goneScript);
			}
			routines.RemoveAll(doneRoutine);
			// A level loads after 120 frames of even progress (real frames, timeScale aside).
			for (int i = 0; i < loading.Count; i++) {
				AsyncOperation a = loading[i];
				a.frames++;
				a.p = a.frames / 120f;
				if (a.frames < 120) continue;
				loading.RemoveAt(i--);
				LoadScene(a.scene);
				a.done = true;
			}
		}

		internal static AsyncOperation LoadAsync(string name){
			AsyncOperation a = new AsyncOperation();
			a.scene = name;
			loading.Add(a);
			return a;
		}

		internal static void AddObject(GameObject g){
			objects.Add(g);
		}

		internal static void AddComponent(Component c){
			c._info = ScriptInfo.Get(c.GetType());
			if (c._go._asset) return;
			comps.Add(c);
			MonoBehaviour m = c as MonoBehaviour;
			if (m == null) return;
			scripts.Add(m);
			m._update = Bind(m, m._info.update);
			m._onGUI = Bind(m, m._info.onGUI);
		}

		static Action Bind(Component c, MethodInfo m){
			if (m == null) return null;
			return (Action)Delegate.CreateDelegate(typeof(Action), c, m, false);
		}

		// Brings a component's Awake/OnEnable/OnDisable in line with its object's state.
		internal static void Sync(Component c){
			if (c._destroyed || c._info == null || c._go._asset) return;
			bool act = c._go.activeInHierarchy;
			if (act && !c._awoken) {
				if (hold > 0) return;
				c._awoken = true;
				Call(c, c._info.awake);
				if (c._destroyed) return;
				act = c._go.activeInHierarchy;
			}
			Behaviour b = c as Behaviour;
			if (b == null) return;
			bool want = act && c._awoken && b._enabled;
			if (want && !c._live) {
				c._live = true;
				Call(c, c._info.onEnable);
			} else if (!want && c._live) {
				c._live = false;
				Call(c, c._info.onDisable);
			}
			if (!act && b is MonoBehaviour) StopRoutines((MonoBehaviour)b, null);
		}

		internal static void SyncTree(GameObject g){
			for (int i = 0; i < g._comps.Count; i++) Sync(g._comps[i]);
			if (g._tr._children.Count == 0) return;
			Transform[] kids = g._tr._children.ToArray();
			for (int i = 0; i < kids.Length; i++) SyncTree(kids[i]._go);
		}

		internal static void MakeAsset(GameObject g){
			g._asset = true;
			dirty = true;
			for (int i = 0; i < g._comps.Count; i++) {
				g._comps[i]._live = false;
				MonoBehaviour m = g._comps[i] as MonoBehaviour;
				if (m != null) StopRoutines(m, null);
			}
			for (int i = 0; i < g._tr._children.Count; i++) MakeAsset(g._tr._children[i]._go);
		}

		// Destroys at once: OnDisable, then OnDestroy, over the whole tree.
		internal static void DestroyNow(Object o){
			if ((object)o == null || o._destroyed) return;
			dirty = true;
			GameObject g = o as GameObject;
			if (g != null) {
				if (g._dying) return;
				MarkDying(g);
				DisableTree(g);
				DestroyTree(g);
				if ((object)g._tr._parent != null) g._tr._parent._children.Remove(g._tr);
				return;
			}
			Component c = o as Component;
			if (c == null) {
				o._destroyed = true;
				return;
			}
			if (c._live) {
				c._live = false;
				Call(c, c._info.onDisable);
			}
			if (c is MonoBehaviour) StopRoutines((MonoBehaviour)c, null);
			if (c._awoken) Call(c, c._info.onDestroy);
			c._destroyed = true;
			if (!c._go._dying) c._go._comps.Remove(c);
		}

		static void MarkDying(GameObject g){
			g._dying = true;
			for (int i = 0; i < g._tr._children.Count; i++) MarkDying(g._tr._children[i]._go);
		}

		static void DisableTree(GameObject g){
			for (int i = 0; i < g._comps.Count; i++) {
				Component c = g._comps[i];
				if (c._live) {
					c._live = false;
					Call(c, c._info.onDisable);
				}
				if (c is MonoBehaviour) StopRoutines((MonoBehaviour)c, null);
			}
			Transform[] kids = g._tr._children.ToArray();
			for (int i = 0; i < kids.Length; i++) DisableTree(kids[i]._go);
		}

		static void DestroyTree(GameObject g){
			for (int i = 0; i < g._comps.Count; i++) {
				Component c = g._comps[i];
				if (c._awoken && !c._destroyed) Call(c, c._info.onDestroy);
				c._destroyed = true;
			}
			g._destroyed = true;
			Transform[] kids = g._tr._children.ToArray();
			for (int i = 0; i < kids.Length; i++) DestroyTree(kids[i]._go);
		}

		// Coroutines: the routine runs at once up to its first yield.
		internal static void StartRoutine(MonoBehaviour m, IEnumerator e, string name){
			if (!m._go.activeInHierarchy) {
				Debug.LogError("Coroutine couldn't be started because the the game object '" + m._go.name + "' is inactive!");
				return;
			}
			Routine r = new Routine();
			r.owner = m;
			r.e = e;
			r.name = name;
			routines.Add(r);
			Advance(r);
		}

		internal static void StopRoutines(MonoBehaviour m, string name){
			for (int i = 0; i < routines.Count; i++) {
				Routine r = routines[i];
				if ((object)r.owner == (object)m && (name == null || r.name == name)) r.done = true;
			}
		}

		static void Advance(Routine r){
			bool more;
			try {
				more = r.e.MoveNext();
			} catch (Exception ex) {
				Fail(ex);
				more = false;
			}
			if (!more || r.done) {
				r.done = true;
				return;
			}
			object y = r.e.Current;
			WaitForSeconds w = y as WaitForSeconds;
			r.frame = frame;
			r.wake = w != null ? time + w.seconds : -1;
			r.op = y as AsyncOperation;
		}

		// Lifecycle and message calls: an exception is logged and the frame goes on, as in Unity.
		internal static void Call(Component c, MethodInfo m){
			if (m == null) return;
			IEnumerator e = Invoke(c, m, null) as IEnumerator;
			if (e != null && c is MonoBehaviour) StartRoutine((MonoBehaviour)c, e, null);
		}

		internal static object Invoke(Component c, Receiver r, bool hasArg, object arg){
			return Invoke(c, r.method, r.param != null ? new object[] { arg } : null);
		}

		static object Invoke(Component c, MethodInfo m, object[] args){
			try {
				return m.Invoke(c, args);
			} catch (TargetInvocationException ex) {
				Fail(ex.InnerException);
			} catch (Exception ex) {
				Fail(ex);
			}
			return null;
		}

		static void Run(Action a){
			try {
				a();
			} catch (Exception ex) {
				Fail(ex);
			}
		}

		static void Fail(Exception ex){
			Debug.LogError(ex.ToString());
		}

		// Instantiate: copies the tree, then the fields with links into the tree remapped.
		internal static Object Clone(Object original){
			Component oc = original as Component;
			GameObject src = oc != null ? oc._go : (GameObject)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy;
			hold++;
			try {
				copy = CloneTree(src, null, map);
				copy.name = src.name + "(Clone)";
				copy._tr._pos = src._tr.position;
				copy._tr._euler.y = src._tr.Yaw();
				foreach (KeyValuePair<Object, Object> kv in map) {
					Component from = kv.Key as Component;
					if (from != null && !(from is Transform)) CopyFields(from, (Component)kv.Value, map);
				}
			} finally {
				hold--;
			}
			if (hold == 0) SyncTree(copy);
			return oc != null ? map[oc] : copy;
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map){
			GameObject g = new GameObject(src.name);
			g.tag = src.tag;
			g._active = src._active;
			Transform t = g._tr;
			t._pos = src._tr._pos;
			t._euler = src._tr._euler;
			t._scale = src._tr._scale;
			if ((object)parent != null) {
				t._parent = parent;
				parent._children.Add(t);
			}
			map[src] = g;
			map[src._tr] = t;
			for (int i = 0; i < src._comps.Count; i++) {
				Component c = src._comps[i];
				if (!(c is Transform) && !c._destroyed) map[c] = g.Add(c.GetType());
			}
			for (int i = 0; i < src._tr._children.Count; i++) CloneTree(src._tr._children[i]._go, t, map);
			return g;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map){
			List<FieldInfo> fields = from._info.fields;
			// Every own and inherited instance field is copied, private ones included. A reference
			// that is neither a Unity object nor an array, such as a List, ends up shared by the
			// original and the copy. Unity's Instantiate differs: it copies only serialized fields
			// and gives the copy its own lists and serializable objects.
			for (int i = 0; i < fields.Count; i++) fields[i].SetValue(to, Remap(fields[i].GetValue(from), map));
			Renderer r = to as Renderer;
			if (r != null && r.mat != null) r.mat = new Material(r.mat);
		}

		static object Remap(object v, Dictionary<Object, Object> map){
			Object o = v as Object;
			if ((object)o != null) {
				Object m;
				return map.TryGetValue(o, out m) ? m : v;
			}
			Array a = v as Array;
			if (a == null) return v;
			Array c = (Array)a.Clone();
			if (a.Rank == 1 && !a.GetType().GetElementType().IsValueType)
				for (int i = 0; i < c.Length; i++) c.SetValue(Remap(c.GetValue(i), map), i);
			return c;
		}
	}

	internal class Routine {
		internal MonoBehaviour owner;
		internal IEnumerator e;
		internal string name;
		internal double wake = -1;
		internal AsyncOperation op;
		internal int frame;
		internal bool done;
	}

	internal class Receiver {
		internal MethodInfo method;
		internal Type param;
	}

	// Per type: lifecycle methods, message receivers by name (any access, own and inherited), fields to copy.
	internal class ScriptInfo {
		static Dictionary<Type, ScriptInfo> all = new Dictionary<Type, ScriptInfo>();
		const BindingFlags Own = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		internal MethodInfo awake, onEnable, onDisable, start, update, onGUI, onDestroy;
		internal List<FieldInfo> fields = new List<FieldInfo>();
		Type type;
		Dictionary<string, Receiver[]> receivers = new Dictionary<string, Receiver[]>();

		internal static ScriptInfo Get(Type t){
			ScriptInfo s;
			if (!all.TryGetValue(t, out s)) {
				s = new ScriptInfo(t);
				all[t] = s;
			}
			return s;
		}

		ScriptInfo(Type t){
			type = t;
			// Only these seven lifecycle methods are looked up, so the frame loop never calls
			// FixedUpdate, LateUpdate or physics messages such as OnTriggerEnter, unlike Unity.
			awake = Plain("Awake");
			onEnable = Plain("OnEnable");
			onDisable = Plain("OnDisable");
			start = Plain("Start");
			update = Plain("Update");
			onGUI = Plain("OnGUI");
			onDestroy = Plain("OnDestroy");
			for (Type b = t; b != typeof(Component) && b != typeof(Object); b = b.BaseType)
				fields.AddRange(b.GetFields(Own));
		}

		MethodInfo Plain(string name){
			Receiver[] rs = Receivers(name);
			for (int i = 0; i < rs.Length; i++)
				if (rs[i].param == null) return rs[i].method;
			return null;
		}

		// The most derived method first; an overridden or hidden one is left out.
		Receiver[] Receivers(string name){
			Receiver[] rs;
			if (receivers.TryGetValue(name, out rs)) return rs;
			List<Receiver> found = new List<Receiver>();
			for (Type b = type; b != null; b = b.BaseType) {
				foreach (MethodInfo m in b.GetMethods(Own)) {
					if (m.Name != name || m.ContainsGenericParameters) continue;
					ParameterInfo[] ps = m.GetParameters();
					if (ps.Length > 1) continue;
					Type p = ps.Length == 1 ? ps[0].ParameterType : null;
					bool seen = false;
					for (int i = 0; i < found.Count; i++) if (found[i].param == p) seen = true;
					if (seen) continue;
					Receiver r = new Receiver();
					r.method = m;
					r.param = p;
					found.Add(r);
				}
			}
			rs = found.ToArray();
			receivers[name] = rs;
			return rs;
		}

		// With an argument: the one-parameter method that takes it (else the zero-parameter one);
		// without: the zero-parameter one.
		internal Receiver Find(string name, bool hasArg, object arg){
			Receiver[] rs = Receivers(name);
			Receiver zero = null, one = null;
			for (int i = 0; i < rs.Length; i++) {
				Receiver r = rs[i];
				if (r.param == null) {
					zero = r;
					continue;
				}
				if (!hasArg) continue;
				if (arg == null ? !r.param.IsValueType : r.param.IsInstanceOfType(arg)) return r;
				if (one == null) one = r;
			}
			return zero != null ? zero : one;
		}
	}
}
