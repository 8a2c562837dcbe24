// Stand-in for the Unity engine (plain stand-in, not a rebuild): Transform, a parent/child tree with yaw-only rotation.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Transform : Component, IEnumerable {
		internal Transform _parent;
		internal List<Transform> _children = new List<Transform>();
		internal Vector3 _pos, _euler, _scale = Vector3.one;

		internal float Yaw(){
			return (object)_parent == null ? _euler.y : Norm(_parent.Yaw() + _euler.y);
		}

		// World position: the parent's position plus the local position turned by the parent's yaw.
		public Vector3 position {
			get {
				if ((object)_parent == null) return _pos;
				return _parent.position + Turn(_pos, _parent.Yaw());
			}
			set {
				if ((object)_parent == null) _pos = value;
				else _pos = Turn(value - _parent.position, -_parent.Yaw());
			}
		}

		public Vector3 localPosition {
			get { return _pos; }
			set { _pos = value; }
		}

		// x and z are kept as given; y is the world yaw.
		public Vector3 eulerAngles {
			get { return new Vector3(_euler.x, Yaw(), _euler.z); }
			set {
				float py = (object)_parent == null ? 0f : _parent.Yaw();
				_euler = new Vector3(Norm(value.x), Norm(value.y - py), Norm(value.z));
			}
		}

		public Vector3 localScale {
			get { return _scale; }
			set { _scale = value; }
		}

		// Keeps the world position and yaw; null detaches.
		public Transform parent {
			get { return _parent; }
			set {
				if ((object)value == (object)_parent) return;
				Vector3 wp = position;
				float wy = Yaw();
				if ((object)_parent != null) _parent._children.Remove(this);
				_parent = value;
				if ((object)value != null) value._children.Add(this);
				position = wp;
				_euler.y = Norm(wy - ((object)value == null ? 0f : value.Yaw()));
				if ((object)value != null && value._go._asset && !_go._asset) Engine.MakeAsset(_go);
				Engine.SyncTree(_go);
			}
		}

		public int childCount { get { return _children.Count; } }

		public Transform GetChild(int index){
			return _children[index];
		}

		// Only the up axis is used: turns the position about the point and adds to the yaw.
		public void RotateAround(Vector3 point, Vector3 axis, float angle){
			position = point + Turn(position - point, angle);
			_euler.y = Norm(_euler.y + angle);
		}

		public void Rotate(Vector3 eulerAngles){
			_euler = new Vector3(Norm(_euler.x + eulerAngles.x), Norm(_euler.y + eulerAngles.y), Norm(_euler.z + eulerAngles.z));
		}

		// As in Unity, by index over the live children: moving a child away mid-loop skips the next.
		public IEnumerator GetEnumerator(){
			for (int i = 0; i < _children.Count; i++) yield return _children[i];
		}

		internal static float Norm(float a){
			a %= 360f;
			if (a < 0f) a += 360f;
			return a >= 360f ? 0f : a;
		}

		// Yaw as in Unity: +90 turns (0,0,1) into (1,0,0). Right angles are exact.
		internal static Vector3 Turn(Vector3 v, float angle){
			angle = Norm(angle);
			if (angle == 0f) return v;
			float c, s;
			if (angle == 90f) { c = 0f; s = 1f; }
			else if (angle == 180f) { c = -1f; s = 0f; }
			else if (angle == 270f) { c = 0f; s = -1f; }
			else {
				double r = angle * System.Math.PI / 180.0;
				c = (float)System.Math.Cos(r);
				s = (float)System.Math.Sin(r);
			}
			return new Vector3(v.x * c + v.z * s, v.y, v.z * c - v.x * s);
		}
	}
}
