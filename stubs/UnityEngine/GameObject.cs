// Stand-in for UnityEngine.GameObject: components, activation (Awake/OnEnable/OnDisable as Unity sends them), Find, SendMessage by reflection.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public sealed class GameObject : Object {
		internal readonly List<Component> m_Components = new List<Component>();
		internal bool m_Active = true, m_DontDestroy;
		readonly Transform m_Transform;
		string m_Tag = "Untagged";

		public GameObject() : this("New Game Object") {}
		public GameObject(string name) : this(name, true, null) {}
		internal GameObject(string name, bool active, Transform parent) {
			this.name = name ?? "";
			m_Active = active;
			m_Transform = new Transform();
			Attach(m_Transform);
			if (Alive(parent)) {
				m_Transform.m_Parent = parent;
				parent.m_Children.Add(m_Transform);
			} else Player.s_Roots.Add(this);
		}

		public Transform transform { get { return m_Transform; } }
		public GameObject gameObject { get { return this; } }
		/// <summary>
		/// Any int is stored in this stub, while Unity accepts only layers 0 to 31 and reports an
		/// error for any other value.
		/// </summary>
		public int layer { get; set; }
		/// <summary>
		/// Any string is stored as the tag in this stub, while Unity reports an error for a tag
		/// that is not defined in the project's tag list.
		/// </summary>
		public string tag { get { return m_Tag; } set { m_Tag = value; } }

		// ---- Activation ----
		public bool activeSelf { get { return m_Active; } }
		public bool activeInHierarchy {
			get { return m_Active && !m_Destroyed && (m_Transform.m_Parent == null || m_Transform.m_Parent.gameObject.activeInHierarchy); }
		}
		public void SetActive(bool value) {
			if (m_Active == value || m_Destroyed) return;
			bool was = activeInHierarchy;
			m_Active = value;
			ActiveChanged(was);
		}
		internal void ActiveChanged(bool was) {
			bool now = activeInHierarchy;
			if (was == now) return;
			if (now) Activate(); else Deactivate();
		}
		void Activate() {
			foreach (Component c in m_Components.ToArray()) {
				if (!activeInHierarchy) return;
				if (c is MonoBehaviour mb && Alive(mb)) mb.Activate();
			}
			foreach (Transform t in m_Transform.m_Children.ToArray())
				if (t.gameObject.m_Active && activeInHierarchy) t.gameObject.Activate();
		}
		void Deactivate() {
			foreach (Component c in m_Components.ToArray()) if (c is MonoBehaviour mb) mb.Deactivate();
			foreach (Transform t in m_Transform.m_Children.ToArray()) if (t.gameObject.m_Active) t.gameObject.Deactivate();
		}
		internal void DestroyTree() {
			if (m_Destroyed) return;
			if (activeInHierarchy) Deactivate();
			SendDestroy();
			m_Transform.Detach();
		}
		void SendDestroy() {
			foreach (Component c in m_Components.ToArray())
				if (c is MonoBehaviour mb && !mb.m_Destroyed) {
					if (mb.m_Awoken) Messages.Call(mb, "OnDestroy");
					Player.Forget(mb);
				}
			foreach (Transform t in m_Transform.m_Children.ToArray()) t.gameObject.SendDestroy();
			foreach (Component c in m_Components) c.m_Destroyed = true;
			m_Destroyed = true;
		}

		// ---- Components ----
		internal void Attach(Component c) {
			c.m_GameObject = this;
			m_Components.Add(c);
			if (c is MonoBehaviour mb) Player.s_Behaviours.Add(mb);
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type) {
			if (type == typeof(Transform)) return m_Transform;
			foreach (object a in type.GetCustomAttributes(true))
				if (a.GetType().Name == "RequireComponent") RequireComponents(a);
			Component c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			Serializer.ApplyDefaults(c);
			if (c is MonoBehaviour mb && activeInHierarchy) mb.Activate();
			return c;
		}
		void RequireComponents(object attribute) {
			var types = new List<Type>();
			foreach (FieldInfo f in attribute.GetType().GetFields()) if (f.FieldType == typeof(Type)) types.Add((Type)f.GetValue(attribute));
			foreach (PropertyInfo p in attribute.GetType().GetProperties()) if (p.PropertyType == typeof(Type)) types.Add((Type)p.GetValue(attribute));
			foreach (Type t in types) if (t != null && GetComponent(t) == null) AddComponent(t);
		}

		public T GetComponent<T>() {
			foreach (Component c in m_Components) if (c is T t) return t;
			return default(T);
		}
		public Component GetComponent(Type type) {
			foreach (Component c in m_Components) if (type.IsInstanceOfType(c)) return c;
			return null;
		}
		public T GetComponentInChildren<T>(bool includeInactive = false) {
			T[] all = GetComponentsInChildren<T>(includeInactive);
			return all.Length > 0 ? all[0] : default(T);
		}
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) {
			var list = new List<T>();
			Collect(this, includeInactive, list);
			return list.ToArray();
		}
		static void Collect<T>(GameObject go, bool includeInactive, List<T> list) {
			if (!includeInactive && !go.activeInHierarchy) return;
			foreach (Component c in go.m_Components) if (c is T t) list.Add(t);
			foreach (Transform child in go.m_Transform.m_Children) Collect(child.gameObject, includeInactive, list);
		}

		// ---- Messages ----
		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) {
			if (!activeInHierarchy) return;
			if (!Messages.Send(this, methodName, value) && options == SendMessageOptions.RequireReceiver)
				Player.errors.Add("SendMessage " + methodName + " has no receiver! (" + name + ")");
		}

		// ---- Finding ----
		/// <summary>Every live object, depth first from the roots in creation order.</summary>
		internal static List<GameObject> All(bool includeInactive) {
			var list = new List<GameObject>();
			foreach (GameObject root in Player.s_Roots.ToArray()) Walk(root, includeInactive, list);
			return list;
		}
		static void Walk(GameObject go, bool includeInactive, List<GameObject> list) {
			if (!includeInactive && !go.activeInHierarchy) return;
			list.Add(go);
			foreach (Transform t in go.m_Transform.m_Children) Walk(t.gameObject, includeInactive, list);
		}
		/// <summary>An active object by name, or by path "a/b" (the last names of its chain of parents; "/a/b" starts at a root).</summary>
		public static GameObject Find(string name) {
			string[] parts = name.Trim('/').Split('/');
			foreach (GameObject go in All(false)) {
				Transform t = go.m_Transform;
				int i = parts.Length - 1;
				for (; i >= 0 && t != null && t.name == parts[i]; i--) t = t.m_Parent;
				if (i < 0 && (!name.StartsWith("/") || t == null)) return go;
			}
			return null;
		}

		// ---- Cloning (Instantiate) ----
		internal static GameObject CloneShell(GameObject src, Transform parent, Dictionary<object, object> map) {
			var go = new GameObject(src.name, parent != null && src.m_Active, parent);
			go.layer = src.layer;
			go.m_Tag = src.m_Tag;
			map[src] = go;
			foreach (Component c in src.m_Components) {
				if (c is Transform st) {
					map[st] = go.m_Transform;
					go.m_Transform.SetLocal(st.localPosition, st.localRotation, st.localScale);
				} else {
					Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
					go.Attach(copy);
					if (c is Behaviour b) ((Behaviour)copy).enabled = b.enabled;
					map[c] = copy;
				}
			}
			foreach (Transform child in src.m_Transform.m_Children) CloneShell(child.gameObject, go.m_Transform, map);
			return go;
		}
	}
}
