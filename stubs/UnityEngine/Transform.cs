// Stand-in for UnityEngine.Transform: the parent/child tree and local/world position, rotation and scale.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public enum Space { World, Self }

	public class Transform : Component, IEnumerable {
		internal Transform m_Parent;
		internal readonly List<Transform> m_Children = new List<Transform>();
		Vector3 m_Position = Vector3.zero, m_Scale = Vector3.one;
		Quaternion m_Rotation = Quaternion.identity;

		internal Transform() {}
		internal void SetLocal(Vector3 p, Quaternion r, Vector3 s) { m_Position = p; m_Rotation = r; m_Scale = s; }

		// ---- Tree ----
		public Transform parent { get { return m_Parent; } set { SetParent(value, true); } }
		public int childCount { get { return m_Children.Count; } }
		public Transform GetChild(int index) { return m_Children[index]; }
		public IEnumerator GetEnumerator() { return m_Children.ToArray().GetEnumerator(); }
		public bool IsChildOf(Transform p) { for (Transform t = this; t != null; t = t.m_Parent) if (t == p) return true; return false; }

		/// <summary>A child by name, or by path "a/b" below this one (inactive ones included).</summary>
		public Transform Find(string n) {
			Transform t = this;
			foreach (string part in n.Split('/')) {
				Transform next = null;
				foreach (Transform c in t.m_Children) if (c.name == part) { next = c; break; }
				if (next == null) return null;
				t = next;
			}
			return t;
		}

		public void SetParent(Transform p) { SetParent(p, true); }
		public void SetParent(Transform p, bool worldPositionStays) {
			if (!Alive(p)) p = null;
			if (p == m_Parent) return;
			if (p != null && p.IsChildOf(this)) { Player.errors.Add("Cannot make " + name + " a child of its own child " + p.name); return; }
			Vector3 wp = position, ws = lossyScale;
			Quaternion wr = rotation;
			bool was = gameObject.activeInHierarchy;
			Transform old = m_Parent;
			Detach();
			m_Parent = p;
			if (p != null) p.m_Children.Add(this); else Player.s_Roots.Add(gameObject);
			if (worldPositionStays) {
				position = wp;
				rotation = wr;
				Vector3 ps = p != null ? p.lossyScale : Vector3.one;
				m_Scale = new Vector3(Div(ws.x, ps.x), Div(ws.y, ps.y), Div(ws.z, ps.z));
			}
			if (old != null) old.gameObject.SendMessage("OnTransformChildrenChanged", SendMessageOptions.DontRequireReceiver);
			// Only OnTransformChildrenChanged is sent, to the old and the new parent; unlike
			// Unity, this stub does not send OnTransformParentChanged to the moved object.
			if (p != null) p.gameObject.SendMessage("OnTransformChildrenChanged", SendMessageOptions.DontRequireReceiver);
			gameObject.ActiveChanged(was);
		}
		internal void Detach() {
			if (m_Parent != null) m_Parent.m_Children.Remove(this); else Player.s_Roots.Remove(gameObject);
			m_Parent = null;
		}
		static float Div(float a, float b) { return b == 0f ? a : a / b; }

		// ---- Position, rotation, scale ----
		public Vector3 localPosition { get { return m_Position; } set { m_Position = value; } }
		public Quaternion localRotation { get { return m_Rotation; } set { m_Rotation = value; } }
		public Vector3 localScale { get { return m_Scale; } set { m_Scale = value; } }
		public Vector3 position {
			get { return m_Parent != null ? m_Parent.TransformPoint(m_Position) : m_Position; }
			set { m_Position = m_Parent != null ? m_Parent.InverseTransformPoint(value) : value; }
		}
		public Quaternion rotation {
			get { return m_Parent != null ? m_Parent.rotation * m_Rotation : m_Rotation; }
			set { m_Rotation = m_Parent != null ? Quaternion.Inverse(m_Parent.rotation) * value : value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		/// <summary>
		/// This stub multiplies the scales along the chain and ignores rotations, whereas Unity's
		/// lossyScale takes rotated parents into account when their scale is non-uniform.
		/// </summary>
		public Vector3 lossyScale { get { return m_Parent != null ? Vector3.Scale(m_Parent.lossyScale, m_Scale) : m_Scale; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation(value); } }
		public Matrix4x4 localToWorldMatrix {
			get {
				Matrix4x4 local = Matrix4x4.TRS(m_Position, m_Rotation, m_Scale);
				return m_Parent != null ? m_Parent.localToWorldMatrix * local : local;
			}
		}

		public Vector3 TransformPoint(Vector3 p) {
			Vector3 v = m_Rotation * Vector3.Scale(m_Scale, p) + m_Position;
			return m_Parent != null ? m_Parent.TransformPoint(v) : v;
		}
		public Vector3 InverseTransformPoint(Vector3 p) {
			Vector3 v = (m_Parent != null ? m_Parent.InverseTransformPoint(p) : p) - m_Position;
			v = Quaternion.Inverse(m_Rotation) * v;
			return new Vector3(Div(v.x, m_Scale.x), Div(v.y, m_Scale.y), Div(v.z, m_Scale.z));
		}
		public Vector3 TransformDirection(Vector3 d) { return rotation * d; }

		// ---- Moving ----
		public void Translate(Vector3 translation) { Translate(translation, Space.Self); }
		public void Translate(Vector3 translation, Space relativeTo) {
			position += relativeTo == Space.World ? translation : TransformDirection(translation);
		}
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z), Space.Self); }
		public void Translate(Vector3 translation, Transform relativeTo) {
			position += relativeTo != null ? relativeTo.TransformDirection(translation) : translation;
		}
		public void Translate(float x, float y, float z, Transform relativeTo) { Translate(new Vector3(x, y, z), relativeTo); }
		public void Rotate(Vector3 eulers, Space relativeTo) {
			Quaternion q = Quaternion.Euler(eulers);
			if (relativeTo == Space.Self) m_Rotation = m_Rotation * q;
			else rotation = q * rotation;
		}
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z), Space.Self); }
	}
}
