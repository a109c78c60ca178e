// Stand-in for UnityEngine.Object: Unity's null semantics (a destroyed object equals null), Destroy at the end of the frame, Instantiate as a deep clone.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		static int s_NextId;
		int m_Id = ++s_NextId;
		string m_Name = "";
		internal bool m_Destroyed;

		public virtual string name { get { return m_Name; } set { m_Name = value; } }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }
		public override int GetHashCode() { return m_Id; }
		public override bool Equals(object other) {
			if (other != null && !(other is Object)) return false;
			return Compare(this, (Object)other);
		}

		internal static bool Alive(Object o) { return (object)o != null && !o.m_Destroyed; }
		static bool Compare(Object a, Object b) {
			bool an = (object)a == null, bn = (object)b == null;
			if (an && bn) return true;
			if (bn) return !Alive(a);
			if (an) return !Alive(b);
			return a.m_Id == b.m_Id;
		}
		public static bool operator ==(Object a, Object b) { return Compare(a, b); }
		public static bool operator !=(Object a, Object b) { return !Compare(a, b); }
		public static implicit operator bool(Object o) { return Alive(o); }

		// ---- Destroy ----
		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) { if (Alive(obj)) Player.ScheduleDestroy(obj, Time.time + Math.Max(0f, t)); }
		public static void DontDestroyOnLoad(Object target) {
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (!Alive(go)) return;
			if (go.transform.parent != null) Player.warnings.Add("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects.");
			else go.m_DontDestroy = true;
		}
		internal static void DestroyNow(Object o) {
			if (!Alive(o)) return;
			if (o is GameObject go) go.DestroyTree();
			else if (o is Transform) Player.errors.Add("Destroying the transform component is not allowed (" + o.name + ").");
			else if (o is Component c) c.DestroyComponent();
			else o.m_Destroyed = true;
		}

		// ---- Instantiate ----
		public static T Instantiate<T>(T original) where T : Object { return (T)Clone(original, null, false, false, default, default); }
		public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Clone(original, parent, false, false, default, default); }

		static Object Clone(Object original, Transform parent, bool worldStays, bool pose, Vector3 pos, Quaternion rot) {
			if (!Alive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? (original as Component)?.gameObject;
			if (src == null) {
				// For an Object that is neither a GameObject nor a Component, this stub makes a
				// shallow MemberwiseClone, so reference-type fields such as Lists and arrays stay
				// shared with the original; Unity's Instantiate instead copies the serialized data
				// into the new object.
				Object copy = (Object)original.MemberwiseClone();
				copy.m_Id = ++s_NextId;
				copy.m_Name = original.name + "(Clone)";
				return copy;
			}
			// Everything is built under an inactive root, fields copied with references remapped, then activated.
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject root = GameObject.CloneShell(src, null, map);
			root.name = src.name + "(Clone)";
			foreach (var pair in map)
				if (pair.Key is Component c && !(c is Transform)) Serializer.CopyFields(c, pair.Value, map, 0);
			Transform t = root.transform, st = src.transform;
			if (pose) {
				if (parent != null) t.SetParent(parent, false);
				t.position = pos;
				t.rotation = rot;
			} else if (parent == null || worldStays) {
				t.localPosition = st.position;
				t.localRotation = st.rotation;
				if (parent != null) t.SetParent(parent, true);
			} else t.SetParent(parent, false);
			root.SetActive(src.m_Active);
			return original is GameObject ? root : (Object)map[original];
		}

		// ---- Finding ----
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static Object FindObjectOfType(Type type) { Object[] all = FindObjectsOfType(type); return all.Length > 0 ? all[0] : null; }
		public static Object[] FindObjectsOfType(Type type) {
			var list = new List<Object>();
			foreach (GameObject go in GameObject.All(false)) {
				if (type.IsInstanceOfType(go)) list.Add(go);
				foreach (Component c in go.m_Components) if (type.IsInstanceOfType(c)) list.Add(c);
			}
			return list.ToArray();
		}
	}

	/// <summary>What Unity serializes: it decides what Instantiate copies and what AddComponent fills with defaults.</summary>
	internal static class Serializer {
		const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		// The engine's own types keep all their state; scripts keep public and [SerializeField] fields.
		static bool IsEngine(Type t) { return t.Namespace == "UnityEngine"; }
		internal static bool IsList(Type t) { return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>); }
		static Type ElementType(Type t) { return t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0]; }
		internal static bool Has(MemberInfo m, string attribute) {
			foreach (CustomAttributeData a in m.CustomAttributes) if (a.AttributeType.Name == attribute) return true;
			return false;
		}

		internal static IEnumerable<FieldInfo> Fields(Type t, bool scriptRule = false) {
			for (; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object) && t != typeof(object) && t != typeof(ValueType); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(All))
					if (!f.IsLiteral && !f.IsInitOnly && !f.IsNotSerialized && Serializable(f.FieldType)
						&& ((IsEngine(t) && !scriptRule) || f.IsPublic || Has(f, "SerializeField")))
						yield return f;
		}

		static bool Serializable(Type t) {
			if (typeof(Delegate).IsAssignableFrom(t) || t.IsPointer) return false;
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || IsEngine(t)) return true;
			if (t.IsArray) return t.GetArrayRank() == 1 && Serializable(t.GetElementType());
			if (IsList(t)) return Serializable(t.GetGenericArguments()[0]);
			return !t.IsGenericType && !t.IsAbstract && !t.IsInterface && t.IsDefined(typeof(SerializableAttribute), false)
				&& !(t.Namespace ?? "").StartsWith("System");
		}

		/// <summary>What a serialized null reads back as: "" for strings, empty arrays, Lists and curves.</summary>
		internal static object Default(Type t) {
			if (t == typeof(string)) return "";
			if (t.IsArray) return Array.CreateInstance(t.GetElementType(), 0);
			if (t == typeof(AnimationCurve)) return new AnimationCurve();
			if (IsList(t)) return Activator.CreateInstance(t);
			// A null field whose type is a custom [Serializable] class stays null in this stub,
			// whereas Unity's serializer never keeps such a field null and fills it with a new
			// instance of the class.
			return null;
		}

		internal static void ApplyDefaults(object o) {
			foreach (FieldInfo f in Fields(o.GetType()))
				if (f.GetValue(o) == null) { object d = Default(f.FieldType); if (d != null) f.SetValue(o, d); }
		}

		internal static void CopyFields(object src, object dst, Dictionary<object, object> map, int depth) {
			foreach (FieldInfo f in Fields(src.GetType())) f.SetValue(dst, Copy(f.GetValue(src), f.FieldType, map, depth));
		}

		static object Copy(object v, Type t, Dictionary<object, object> map, int depth) {
			if (v == null) return Default(t);
			if (v is Object o) return map.TryGetValue(o, out object m) ? m : o;
			Type vt = v.GetType();
			if (vt.IsPrimitive || vt.IsEnum || v is string || (vt.IsValueType && IsEngine(vt))) return v;
			if (v is Array a) {
				Type et = vt.GetElementType();
				Array r = Array.CreateInstance(et, a.Length);
				for (int i = 0; i < a.Length; i++) r.SetValue(Copy(a.GetValue(i), et, map, depth), i);
				return r;
			}
			if (v is IList l && IsList(vt)) {
				IList r = (IList)Activator.CreateInstance(vt);
				foreach (object e in l) r.Add(Copy(e, ElementType(vt), map, depth));
				return r;
			}
			// This stub gives null for nested plain-class values once depth passes 7, whereas
			// Unity's serializer keeps copying down to its limit of 10 nested levels.
			if (depth > 7 || !Serializable(vt)) return null;
			object c = vt.IsValueType || vt.GetConstructor(Type.EmptyTypes) == null
				? System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(vt) : Activator.CreateInstance(vt, true);
			CopyFields(v, c, map, depth + 1);
			return c;
		}
	}
}
