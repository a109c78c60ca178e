// Stand-in for Unity's coroutine types (Coroutine, yield instructions): a coroutine is a stack of IEnumerators the Player loop resumes.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class YieldInstruction {}
	public sealed class WaitForSeconds : YieldInstruction {
		internal readonly float m_Seconds;
		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}
	public sealed class WaitForEndOfFrame : YieldInstruction {}
	public sealed class WaitForFixedUpdate : YieldInstruction {}

	/// <summary>As in Unity: an IEnumerator that keeps the coroutine waiting (one frame at a time) while keepWaiting.</summary>
	public abstract class CustomYieldInstruction : IEnumerator {
		public abstract bool keepWaiting { get; }
		public object Current { get { return null; } }
		public bool MoveNext() { return keepWaiting; }
		public virtual void Reset() {}
	}

	public sealed class Coroutine : YieldInstruction {
		internal readonly MonoBehaviour m_Owner;
		internal bool m_Done;
		readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
		object m_Wait;
		float m_Until;
		int m_Frame;   // the frame from which it may resume

		internal Coroutine(MonoBehaviour owner, IEnumerator routine) {
			m_Owner = owner;
			m_Stack.Push(routine);
		}

		/// <summary>Whether it resumes in this phase of the frame (1 fixed, 2 after Update, 3 end of frame).</summary>
		internal bool Ready(int phase) {
			if (!Object.Alive(m_Owner) || !m_Owner.gameObject.activeInHierarchy) m_Done = true;
			if (m_Done || Time.frameCount < m_Frame) return false;
			if (m_Wait is WaitForEndOfFrame) return phase == 3;
			if (m_Wait is WaitForFixedUpdate) return phase == 1;
			if (phase != 2) return false;
			if (m_Wait is WaitForSeconds) return Time.time + 1e-4f >= m_Until;
			if (m_Wait is Coroutine c) return c.m_Done;
			return true;
		}

		/// <summary>Runs to the next yield; a yielded IEnumerator (CustomYieldInstruction included) runs nested at once.</summary>
		internal void Step() {
			while (!m_Done) {
				IEnumerator top = m_Stack.Peek();
				bool moved;
				try {
					moved = top.MoveNext();
				} catch (Exception e) {
					Player.LogException(e);
					m_Done = true;
					return;
				}
				if (m_Done) return;
				if (!moved) {
					m_Stack.Pop();
					if (m_Stack.Count > 0) continue;
					m_Done = true;
					// As in Unity, a coroutine waiting on this one (yield return StartCoroutine(...)) goes on at once.
					foreach (Coroutine c in Player.s_Coroutines.ToArray()) if (!c.m_Done && c.m_Wait == this && c.Ready(2)) c.Step();
					return;
				}
				object y = top.Current;
				if (y is IEnumerator nested) { m_Stack.Push(nested); continue; }
				m_Wait = y;
				m_Frame = Time.frameCount + 1;
				if (y is WaitForSeconds w) m_Until = Time.time + w.m_Seconds;
				else if (y is WaitForEndOfFrame && Player.s_Phase < 3) m_Frame = Time.frameCount;
				else if (y is Coroutine) m_Frame = Time.frameCount;
				return;
			}
		}
	}
}
