// Stand-in for the Unity engine (not Unity itself): Behaviour and MonoBehaviour, with messages found
// by name, Invoke and coroutines on scaled time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Behaviour : Component {
		bool isEnabled = true;
		/// <summary>
		/// Setting enabled here only stores the flag: this stub calls neither OnEnable nor
		/// OnDisable, while Unity calls one of them when the flag changes on an active object.
		/// </summary>
		public bool enabled { get { return isEnabled; } set { isEnabled = value; } }
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		public void Invoke(string methodName, float time) { Engine.invokes.Add(new Engine.Invocation { target = this, method = methodName, due = Time.time + time }); }
		public bool IsInvoking(string methodName) { return Engine.invokes.Exists(i => i.target == this && i.method == methodName); }
		public void CancelInvoke() { Engine.invokes.RemoveAll(i => ReferenceEquals(i.target, this)); }
		public void CancelInvoke(string methodName) { Engine.invokes.RemoveAll(i => ReferenceEquals(i.target, this) && i.method == methodName); }

		/// <summary>Runs the routine up to its first yield now, the rest over the frames to come.</summary>
		public Coroutine StartCoroutine(IEnumerator routine) {
			var c = new Coroutine { owner = this };
			c.stack.Push(routine);
			Engine.coroutines.Add(c);
			c.Advance();
			return c;
		}

		/// <summary>As the engine's copy does: the public (and [SerializeField]) fields of serializable types, and enabled.</summary>
		internal override void CopyFields(Component from, Dictionary<Object, Object> map) {
			enabled = ((Behaviour)from).enabled;
			for (Type t = GetType(); t != typeof(MonoBehaviour); t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && Serializable(f.FieldType)) f.SetValue(this, Remap(f.GetValue(from), map));
				}
			}
		}
		static bool Serializable(Type t) {
			if (t.IsArray) return Serializable(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
			return t.IsPrimitive || t.IsEnum || t == typeof(string) || t.IsValueType || typeof(Object).IsAssignableFrom(t);
		}

		internal void DoAwake() {
			if (awoken) return;
			awoken = true;
			Call("Awake", null, false);
		}

		static MethodInfo Find(Type type, string name) {
			if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType) {
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (m.Name == name && m.GetParameters().Length <= 1) { found = m; break; }
				}
			}
			return methods[(type, name)] = found;
		}

		/// <summary>Calls the method of that name, if the script has one; a number is converted to the parameter's number type.</summary>
		internal bool Call(string name, object value, bool sendMessage) {
			MethodInfo m = Find(GetType(), name);
			if (m == null) return false;
			object[] args = null;
			ParameterInfo[] ps = m.GetParameters();
			if (ps.Length == 1) {
				Type p = ps[0].ParameterType;
				if (value == null && sendMessage && p.IsValueType) {
					Debug.LogError("Failed to call function " + name + " of class " + GetType().Name + ": it requires 1 parameter");
					return true;
				}
				if (value != null && !p.IsInstanceOfType(value) && value is IConvertible) value = Convert.ChangeType(value, p);
				args = new[] { value };
			}
			// An exception from the script's method is rethrown to the caller here, so it ends the
			// whole frame and the run; Unity instead logs such an exception and goes on with the
			// other scripts and frames.
			try {
				object result = m.Invoke(this, args);
				if (result is IEnumerator routine) StartCoroutine(routine);
			} catch (TargetInvocationException e) {
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
			return true;
		}
	}

	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Coroutine : YieldInstruction {
		internal MonoBehaviour owner;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal float resumeAt;
		internal int resumeFrame;
		internal bool done { get { return stack.Count == 0; } }

		internal void Advance() {
			while (stack.Count > 0) {
				IEnumerator top = stack.Peek();
				if (!top.MoveNext()) { stack.Pop(); continue; }
				object y = top.Current;
				if (y is IEnumerator nested) { stack.Push(nested); continue; }
				resumeFrame = Engine.frameCount + 1;
				resumeAt = y is WaitForSeconds w ? Time.time + w.seconds : 0;
				return;
			}
			Engine.coroutines.Remove(this);
		}
	}
}
