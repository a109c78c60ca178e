// Stand-in for UnityEngine.Component and Behaviour: a part of a GameObject, with the shortcuts to it (GetComponent, SendMessage, collider).
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Component : Object {
		internal GameObject m_GameObject;

		public GameObject gameObject { get { return m_GameObject; } }
		public Transform transform { get { return m_GameObject.transform; } }
		public override string name {
			get { return m_GameObject != null ? m_GameObject.name : base.name; }
			set { if (m_GameObject != null) m_GameObject.name = value; else base.name = value; }
		}
		/// <summary>Older Unity's shortcut: the GameObject's Collider.</summary>
		public Collider collider { get { return GetComponent<Collider>(); } }

		public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>(bool includeInactive = false) { return m_GameObject.GetComponentInChildren<T>(includeInactive); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return m_GameObject.GetComponentsInChildren<T>(includeInactive); }

		public void SendMessage(string methodName) { m_GameObject.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { m_GameObject.SendMessage(methodName, value); }

		/// <summary>Removes this component at once: OnDisable and OnDestroy (for scripts), its coroutines and invokes stop.</summary>
		internal virtual void DestroyComponent() {
			if (this is MonoBehaviour mb) {
				mb.Deactivate();
				if (mb.m_Awoken) Messages.Call(mb, "OnDestroy");
				Player.Forget(mb);
			}
			m_Destroyed = true;
			m_GameObject?.m_Components.Remove(this);
		}
	}

	public class Behaviour : Component {
		bool m_Enabled = true;
		public bool enabled {
			get { return m_Enabled; }
			set {
				if (m_Enabled == value) return;
				m_Enabled = value;
				if (this is MonoBehaviour mb && m_GameObject != null) {
					if (value) mb.Activate(); else mb.Disable();
				}
			}
		}
	}
}
