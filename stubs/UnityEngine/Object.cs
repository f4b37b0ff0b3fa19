// Stand-in for the Unity engine (not Unity itself): Object, GameObject and Component, with
// Instantiate copying a hierarchy, Destroy at the end of the frame and destroyed objects equal to null.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		internal bool destroyed;
		string objectName = "";

		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static bool operator ==(Object a, Object b) {
			if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object other) { return other is Object o ? this == o : other == null && IsNull(this); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			return Instantiate<Object>(original, position, rotation);
		}
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
			// Only a GameObject or a Component on one can be copied here, and anything else throws
			// an ArgumentException; Unity's Instantiate also clones other Object kinds, such as a
			// ScriptableObject.
			GameObject source = original is Component c ? c.gameObject : original as GameObject;
			if (source == null) throw new ArgumentException("Instantiate: the original is null or not a scene object");
			var map = new Dictionary<Object, Object>();
			GameObject copy = GameObject.CloneHierarchy(source, null, map);
			foreach (KeyValuePair<Object, Object> pair in map) {
				if (pair.Key is Component from && !(from is Transform)) ((Component)pair.Value).CopyFields(from, map);
			}
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.AwakeHierarchy();
			return (T)map[original];
		}

		/// <summary>The components of that type on the active objects of the scene.</summary>
		public static T[] FindObjectsOfType<T>() where T : Object {
			var found = new List<T>();
			foreach (GameObject go in Engine.SceneObjects()) {
				if (go.activeInHierarchy) found.AddRange(go.GetComponents<T>());
			}
			return found.ToArray();
		}

		public static void Destroy(Object obj) { Destroy(obj, 0); }
		public static void Destroy(Object obj, float t) {
			if (obj) Engine.ScheduleDestroy(obj, t);
		}
		public static void DontDestroyOnLoad(Object target) {
			GameObject go = target is Component c ? c.gameObject : target as GameObject;
			if (go != null) go.transform.root.gameObject.keptOnLoad = true;
		}

		internal virtual void DestroyNow() { destroyed = true; }
	}

	public class Component : Object {
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public bool CompareTag(string t) { return owner.tag == t; }

		public T GetComponent<T>() { return owner.GetComponent<T>(); }
		public T GetComponentInParent<T>() { return owner.GetComponentInParent<T>(); }
		public T GetComponentInChildren<T>() { return owner.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() { return owner.GetComponentsInChildren<T>(); }
		public T[] GetComponents<T>() { return owner.GetComponents<T>(); }

		public void SendMessage(string methodName) { owner.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { owner.SendMessage(methodName, value); }
		public void SendMessage(string methodName, SendMessageOptions options) { owner.SendMessage(methodName, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { owner.SendMessage(methodName, value, options); }

		/// <summary>Copies the state of an engine component (all its fields), references into the copied hierarchy redirected.</summary>
		internal virtual void CopyFields(Component from, Dictionary<Object, Object> map) {
			// Every instance field of the component's own classes is copied, private and
			// non-serialized fields too, whereas Unity's Instantiate copies only serialized fields
			// and leaves the rest at their initial values.
			for (Type t = GetType(); t != typeof(Component); t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					f.SetValue(this, Remap(f.GetValue(from), map));
				}
			}
		}

		internal static object Remap(object value, Dictionary<Object, Object> map) {
			if (value is Object o) return !ReferenceEquals(o, null) && map.TryGetValue(o, out Object m) ? m : o;
			if (value is Array a) {
				Array copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) copy.SetValue(Remap(a.GetValue(i), map), i);
				return copy;
			}
			// A dictionary field is copied here shallowly, its values not remapped; Unity does not
			// serialize dictionaries, so its clone keeps what the field initializer made.
			if (value is IDictionary dictionary) {
				IDictionary copy = (IDictionary)Activator.CreateInstance(value.GetType());
				foreach (DictionaryEntry entry in dictionary) copy[entry.Key] = entry.Value;
				return copy;
			}
			if (value is IList list && value.GetType().IsGenericType) {
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) copy.Add(Remap(item, map));
				return copy;
			}
			return value;
		}
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		Transform ownTransform;
		bool active = true;
		internal bool isPrefab, keptOnLoad;
		string ownTag = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) {
			this.name = name;
			ownTransform = new Transform();
			Attach(ownTransform);
			Engine.objects.Add(this);
		}

		public Transform transform { get { return ownTransform; } }
		public GameObject gameObject { get { return this; } }
		/// <summary>
		/// Any string is accepted as a tag here, while Unity throws for a tag not defined in the
		/// project.
		/// </summary>
		public string tag { get { return ownTag; } set { ownTag = value; } }
		public int layer { get; set; }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		/// <summary>In the running scene: not destroyed and not part of a prefab that the host keeps aside.</summary>
		internal bool inScene { get { return !destroyed && !transform.root.gameObject.isPrefab; } }

		public void SetActive(bool value) {
			if (active == value) return;
			active = value;
			if (value) AwakeHierarchy();
		}

		public bool CompareTag(string t) { return ownTag == t; }

		void Attach(Component c) {
			c.owner = this;
			components.Add(c);
		}

		public T AddComponent<T>() where T : Component, new() {
			return (T)AddComponent(typeof(T));
		}
		public Component AddComponent(Type type) {
			Component c = (Component)Activator.CreateInstance(type, true);
			if (c is Transform t) {
				t.TakeOver(ownTransform);
				components[components.IndexOf(ownTransform)] = t;
				t.owner = this;
				ownTransform = t;
				return t;
			}
			Attach(c);
			if (c is MonoBehaviour m && inScene && activeInHierarchy) m.DoAwake();
			return c;
		}

		internal IEnumerable<Component> Live() {
			foreach (Component c in components.ToArray()) if (!c.destroyed) yield return c;
		}

		public T GetComponent<T>() {
			foreach (Component c in Live()) if (c is T t) return t;
			return default(T);
		}
		public T[] GetComponents<T>() {
			var found = new List<T>();
			foreach (Component c in Live()) if (c is T t) found.Add(t);
			return found.ToArray();
		}
		public T GetComponentInParent<T>() {
			for (Transform p = transform; p != null; p = p.parent) {
				if (!p.gameObject.activeInHierarchy) continue;
				T t = p.gameObject.GetComponent<T>();
				if (t != null) return t;
			}
			return default(T);
		}
		public T GetComponentInChildren<T>() {
			T[] all = GetComponentsInChildren<T>();
			return all.Length > 0 ? all[0] : default(T);
		}
		public T[] GetComponentsInChildren<T>() {
			var found = new List<T>();
			Collect(this, found);
			return found.ToArray();
		}
		static void Collect<T>(GameObject go, List<T> found) {
			if (!go.activeInHierarchy) return;
			foreach (Component c in go.Live()) if (c is T t) found.Add(t);
			foreach (Transform child in go.transform) Collect(child.gameObject, found);
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		/// <summary>Calls the method on every script of this object, as the engine does; an inactive object hears nothing.</summary>
		public void SendMessage(string methodName, object value, SendMessageOptions options) {
			if (!activeInHierarchy) return;
			bool received = false;
			foreach (Component c in Live()) {
				if (c is MonoBehaviour m && m.Call(methodName, value, true)) received = true;
			}
			if (!received && options == SendMessageOptions.RequireReceiver) {
				Debug.LogError("SendMessage " + methodName + " has no receiver! (" + name + ")");
			}
		}

		/// <summary>Finds an active object by name, or by a path "A/B" of names down the hierarchy.</summary>
		public static GameObject Find(string name) {
			// Trimming the slashes makes "/A" match an object named A at any depth, unlike Unity,
			// where a leading slash limits the search to root objects.
			string[] path = name.Trim('/').Split('/');
			foreach (GameObject go in Engine.SceneObjects()) {
				if (go.name != path[0] || !go.activeInHierarchy) continue;
				Transform t = go.transform;
				for (int i = 1; i < path.Length && t != null; i++) t = t.FindChild(path[i]);
				if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
			}
			return null;
		}
		public static GameObject FindGameObjectWithTag(string tag) {
			// A tag that is not defined gives null in this stub, unlike Unity, which throws.
			foreach (GameObject go in Engine.SceneObjects()) if (go.ownTag == tag && go.activeInHierarchy) return go;
			return null;
		}

		internal static GameObject CloneHierarchy(GameObject source, Transform parent, Dictionary<Object, Object> map) {
			var copy = new GameObject(source.name) { ownTag = source.ownTag, layer = source.layer, active = source.active };
			map[source] = copy;
			if (source.ownTransform.GetType() != typeof(Transform)) copy.AddComponent(source.ownTransform.GetType());
			copy.ownTransform.CopyPlace(source.ownTransform);
			copy.ownTransform.SetParentLocal(parent);
			map[source.ownTransform] = copy.ownTransform;
			foreach (Component c in source.Live()) {
				if (c is Transform) continue;
				Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.Attach(cc);
				map[c] = cc;
			}
			foreach (Transform child in source.transform) CloneHierarchy(child.gameObject, copy.ownTransform, map);
			return copy;
		}

		/// <summary>Awake for every behaviour of this active hierarchy that has not had it yet.</summary>
		internal void AwakeHierarchy() {
			if (!inScene || !activeInHierarchy) return;
			foreach (Component c in Live()) if (c is MonoBehaviour m) m.DoAwake();
			foreach (Transform child in transform) child.gameObject.AwakeHierarchy();
		}

		internal override void DestroyNow() {
			foreach (Transform child in transform) child.gameObject.DestroyNow();
			foreach (Component c in components) c.DestroyNow();
			transform.SetParentLocal(null);
			destroyed = true;
			Engine.objects.Remove(this);
		}
	}
}
