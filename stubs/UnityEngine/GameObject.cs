// Stand-in for the Unity engine (plain stand-in, not a rebuild): GameObject and SendMessage.
using System.Collections.Generic;

namespace UnityEngine {
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class GameObject : Object {
		internal Transform _tr;
		internal List<Component> _comps = new List<Component>();
		internal bool _active = true, _asset, _keep, _dying;
		string objTag = "Untagged";

		public GameObject() : this("New Game Object"){
		}

		public GameObject(string name){
			this.name = name;
			_tr = new Transform();
			_tr._go = this;
			_comps.Add(_tr);
			Engine.AddObject(this);
		}

		public Transform transform { get { return _tr; } }
		public GameObject gameObject { get { return this; } }

		public string tag {
			get { return objTag; }
			// Any string is stored here, unlike Unity, which throws when the tag is not defined in
			// the tag manager.
			set { objTag = value; }
		}

		public bool activeSelf { get { return _active; } }

		public bool activeInHierarchy {
			get {
				if (!_active || _destroyed || _asset) return false;
				return (object)_tr._parent == null || _tr._parent._go.activeInHierarchy;
			}
		}

		public void SetActive(bool value){
			if (_active == value) return;
			_active = value;
			Engine.SyncTree(this);
		}

		// The Animation component, null when none (Unity 4 shortcut).
		public Animation animation { get { return GetComponent<Animation>(); } }

		public T GetComponent<T>() where T : Component {
			for (int i = 0; i < _comps.Count; i++) {
				T t = _comps[i] as T;
				if (t != null && !t._destroyed) return t;
			}
			return null;
		}

		public T AddComponent<T>() where T : Component {
			Component c = Add(typeof(T));
			Engine.Sync(c);
			return (T)c;
		}

		// A new component without lifecycle calls yet.
		internal Component Add(System.Type type){
			Component c = (Component)System.Activator.CreateInstance(type, true);
			c._go = this;
			_comps.Add(c);
			Engine.AddComponent(c);
			return c;
		}

		public void SendMessage(string methodName){
			Send(methodName, false, null, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, object value){
			Send(methodName, true, value, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, SendMessageOptions options){
			Send(methodName, false, null, options);
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options){
			Send(methodName, true, value, options);
		}

		// Every component with a method of that name gets the call, enabled or not.
		void Send(string methodName, bool hasArg, object value, SendMessageOptions options){
			bool found = false;
			for (int i = 0; i < _comps.Count; i++) {
				Component c = _comps[i];
				if (c._destroyed || c._info == null) continue;
				Receiver r = c._info.Find(methodName, hasArg, value);
				if (r == null) continue;
				found = true;
				Engine.Invoke(c, r, hasArg, value);
			}
			if (!found && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		// Active scene objects only.
		public static GameObject Find(string name){
			for (int i = 0; i < Engine.objects.Count; i++) {
				GameObject g = Engine.objects[i];
				// A name containing '/' matches only an object with exactly that name here, unlike
				// Unity, which reads it as a path through the hierarchy.
				if (g.name == name && g.activeInHierarchy) return g;
			}
			return null;
		}

		/// <summary>
		/// An undefined tag gives an empty array in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag){
			List<GameObject> found = new List<GameObject>();
			for (int i = 0; i < Engine.objects.Count; i++) {
				GameObject g = Engine.objects[i];
				if (g.objTag == tag && g.activeInHierarchy) found.Add(g);
			}
			return found.ToArray();
		}
	}
}
