// Stand-in for the Unity engine (plain stand-in, not a rebuild): Object, Component, Behaviour, MonoBehaviour.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		internal bool _destroyed;
		string objName = "";

		public virtual string name {
			get { return objName; }
			set { objName = value; }
		}

		// Takes effect at the end of the frame, as in Unity.
		public static void Destroy(Object obj){
			if ((object)obj != null && !obj._destroyed) Engine.pending.Add(obj);
		}

		public static void DestroyImmediate(Object obj){
			Engine.DestroyNow(obj);
		}

		public static Object Instantiate(Object original){
			return Engine.Clone(original);
		}

		// Keeps the object's whole tree (from its root) across scene loads.
		public static void DontDestroyOnLoad(Object target){
			Component c = target as Component;
			GameObject g = c != null ? c._go : target as GameObject;
			if (g == null) return;
			Transform t = g._tr;
			while ((object)t._parent != null) t = t._parent;
			t._go._keep = true;
		}

		public static T FindObjectOfType<T>() where T : Object {
			T[] all = FindObjectsOfType<T>();
			return all.Length > 0 ? all[0] : null;
		}

		// Active scene objects only, in creation order.
		public static T[] FindObjectsOfType<T>() where T : Object {
			List<T> found = new List<T>();
			if (typeof(T) == typeof(GameObject)) {
				for (int i = 0; i < Engine.objects.Count; i++) {
					GameObject g = Engine.objects[i];
					if (g.activeInHierarchy) found.Add(g as T);
				}
			} else {
				for (int i = 0; i < Engine.comps.Count; i++) {
					T t = Engine.comps[i] as T;
					if (t != null && !t._destroyed && Engine.comps[i]._go.activeInHierarchy) found.Add(t);
				}
			}
			return found.ToArray();
		}

		// A destroyed object equals null, as in Unity.
		public static bool operator ==(Object a, Object b){
			bool an = (object)a == null, bn = (object)b == null;
			if (an && bn) return true;
			if (bn) return a._destroyed;
			if (an) return b._destroyed;
			return (object)a == (object)b;
		}

		public static bool operator !=(Object a, Object b){
			return !(a == b);
		}

		public static implicit operator bool(Object o){
			return o != null;
		}
	}

	public class Component : Object {
		// Engine links and lifecycle state (not copied by Instantiate).
		internal GameObject _go;
		internal ScriptInfo _info;
		internal bool _awoken, _live, _started;
		internal System.Action _update, _onGUI;

		public GameObject gameObject { get { return _go; } }
		public Transform transform { get { return _go._tr; } }

		public string tag {
			get { return _go.tag; }
			set { _go.tag = value; }
		}

		public override string name {
			get { return _go.name; }
			set { _go.name = value; }
		}

		public T GetComponent<T>() where T : Component {
			return _go.GetComponent<T>();
		}

		public void SendMessage(string methodName){
			_go.SendMessage(methodName);
		}

		public void SendMessage(string methodName, object value){
			_go.SendMessage(methodName, value);
		}

		public void SendMessage(string methodName, SendMessageOptions options){
			_go.SendMessage(methodName, options);
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options){
			_go.SendMessage(methodName, value, options);
		}
	}

	public class Behaviour : Component {
		internal bool _enabled = true;

		// OnEnable/OnDisable follow the flag.
		public bool enabled {
			get { return _enabled; }
			set {
				if (_enabled == value) return;
				_enabled = value;
				Engine.Sync(this);
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		/// <summary>
		/// This and the string overloads return nothing here, unlike Unity, where StartCoroutine
		/// returns a Coroutine that another coroutine can yield on to wait for it.
		/// </summary>
		public void StartCoroutine(IEnumerator routine){
			Engine.StartRoutine(this, routine, null);
		}

		public void StartCoroutine(string methodName){
			StartNamed(methodName, false, null);
		}

		public void StartCoroutine(string methodName, object value){
			StartNamed(methodName, true, value);
		}

		void StartNamed(string methodName, bool hasArg, object value){
			Receiver r = _info.Find(methodName, hasArg, value);
			IEnumerator e = r == null ? null : Engine.Invoke(this, r, hasArg, value) as IEnumerator;
			if (e == null) {
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return;
			}
			Engine.StartRoutine(this, e, methodName);
		}

		// Stops the coroutines started by that name on this component.
		public void StopCoroutine(string methodName){
			Engine.StopRoutines(this, methodName);
		}
	}
}
