// Stand-in for the Unity engine (not Unity itself): Transform with position, scale, a z rotation that
// turns Translate, and a parent and children. A parent's position and scale carry to its children.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Transform : Component, IEnumerable {
		Vector3 localPos;
		Vector3 scale = Vector3.one;
		Quaternion rot;
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
		public Vector3 localScale { get { return scale; } set { scale = value; } }
		public Vector3 lossyScale {
			get {
				if (parentTransform == null) return scale;
				Vector3 p = parentTransform.lossyScale;
				return new Vector3(p.x * scale.x, p.y * scale.y, p.z * scale.z);
			}
		}
		public Vector3 position {
			get {
				if (parentTransform == null) return localPos;
				Vector3 s = parentTransform.lossyScale;
				return parentTransform.position + new Vector3(localPos.x * s.x, localPos.y * s.y, localPos.z * s.z);
			}
			set {
				if (parentTransform == null) { localPos = value; return; }
				Vector3 s = parentTransform.lossyScale, d = value - parentTransform.position;
				localPos = new Vector3(Div(d.x, s.x), Div(d.y, s.y), Div(d.z, s.z));
			}
		}
		static float Div(float a, float b) { return b == 0 ? 0 : a / b; }
		public Quaternion rotation { get { return rot; } set { rot = value; } }

		public Transform parent { get { return parentTransform; } set { SetParent(value); } }
		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }

		/// <summary>Keeps the world position and scale, as the engine does.</summary>
		public void SetParent(Transform newParent) { SetParent(newParent, true); }
		/// <summary>Without worldPositionStays the local position and scale are kept instead.</summary>
		public void SetParent(Transform newParent, bool worldPositionStays) {
			if (!worldPositionStays) {
				SetParentLocal(newParent);
				gameObject.AwakeHierarchy();
				return;
			}
			Vector3 world = position, worldScale = lossyScale;
			SetParentLocal(newParent);
			position = world;
			if (newParent != null) {
				Vector3 p = newParent.lossyScale;
				scale = new Vector3(Div(worldScale.x, p.x), Div(worldScale.y, p.y), Div(worldScale.z, p.z));
			} else {
				scale = worldScale;
			}
			gameObject.AwakeHierarchy();
		}
		internal void SetParentLocal(Transform newParent) {
			if (parentTransform != null) parentTransform.children.Remove(this);
			parentTransform = newParent;
			if (newParent != null) newParent.children.Add(this);
		}
		internal void CopyPlace(Transform from) {
			localPos = from.localPos;
			scale = from.scale;
			rot = from.rot;
		}
		/// <summary>Takes the place of the transform it replaces (a RectTransform added to an object).</summary>
		internal void TakeOver(Transform old) {
			CopyPlace(old);
			SetParentLocal(old.parentTransform);
			old.SetParentLocal(null);
			foreach (Transform c in old.children.ToArray()) c.SetParentLocal(this);
		}

		/// <summary>Moves along the object's own axes (turned by its z rotation), not scaled.</summary>
		public void Translate(Vector3 translation) {
			double a = rot.eulerAngles.z * Math.PI / 180;
			float c = (float)Math.Cos(a), s = (float)Math.Sin(a);
			position = position + new Vector3(translation.x * c - translation.y * s, translation.x * s + translation.y * c, translation.z);
		}
		public void Rotate(Vector3 eulers) {
			rot.eulerAngles = rot.eulerAngles + eulers;
		}
		public void Rotate(float xAngle, float yAngle, float zAngle) { Rotate(new Vector3(xAngle, yAngle, zAngle)); }

		public Transform GetChild(int index) { return children[index]; }
		/// <summary>A child by name, or by a path "A/B"; inactive children too.</summary>
		public Transform FindChild(string n) {
			Transform t = this;
			foreach (string part in n.Split('/')) {
				Transform next = null;
				foreach (Transform c in t.children) if (!c.destroyed && c.gameObject.name == part) { next = c; break; }
				if (next == null) return null;
				t = next;
			}
			return t;
		}

		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
	}

	public class RectTransform : Transform { }
}
