// Stand-in for UnityEngine.MonoBehaviour: a script whose messages (Awake, Start, Update...) are found by reflection; coroutines and Invoke.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class MonoBehaviour : Behaviour {
		internal bool m_Awoken, m_OnEnabled, m_Started;

		public static void print(object message) { Debug.Log(message); }

		// ---- Lifecycle (driven by GameObject activation, Behaviour.enabled and the Player loop) ----
		internal void Activate() {
			if (!Alive(this) || !gameObject.activeInHierarchy) return;
			if (!m_Awoken) { m_Awoken = true; Messages.Call(this, "Awake"); }
			if (enabled && !m_OnEnabled && Alive(this) && gameObject.activeInHierarchy) { m_OnEnabled = true; Messages.Call(this, "OnEnable"); }
		}
		internal void Disable() {
			if (!m_OnEnabled) return;
			m_OnEnabled = false;
			Messages.Call(this, "OnDisable");
		}
		internal void Deactivate() { Disable(); StopAllCoroutines(); }

		// ---- Coroutines ----
		public Coroutine StartCoroutine(IEnumerator routine) { return Start(routine); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value) {
			MethodInfo m = Messages.Find(GetType(), methodName, value);
			if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType)) {
				Player.errors.Add("Coroutine '" + methodName + "' couldn't be started! (" + GetType().Name + ")");
				return null;
			}
			IEnumerator routine = Messages.Invoke(this, m, value) as IEnumerator;
			return routine != null ? Start(routine) : null;
		}
		Coroutine Start(IEnumerator routine) {
			if (routine == null) { Player.errors.Add("StartCoroutine: the routine is null (" + GetType().Name + ")"); return null; }
			if (!Alive(this) || !gameObject.activeInHierarchy) {
				Player.errors.Add("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
				return null;
			}
			var co = new Coroutine(this, routine);
			Player.s_Coroutines.Add(co);
			co.Step();
			return co;
		}
		public void StopAllCoroutines() { Player.s_Coroutines.ForEach(c => { if (c.m_Owner == this) c.m_Done = true; }); }

		// ---- Invoke ----
		public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, -1f); }
		/// <summary>
		/// Any repeat rate is accepted here, so a rate below zero or between zero and 0.00001
		/// schedules an invocation, while Unity's InvokeRepeating throws a UnityException for such
		/// rates and accepts only zero or a rate above 0.00001.
		/// </summary>
		public void InvokeRepeating(string methodName, float time, float repeatRate) {
			MethodInfo m = Messages.Find(GetType(), methodName, null);
			if (m == null || m.GetParameters().Length != 0) {
				Player.errors.Add("Trying to Invoke method: " + GetType().Name + "." + methodName + " couldn't be called.");
				return;
			}
			Player.s_Invokes.Add(new Invocation { owner = this, name = methodName, time = Time.time + time, rate = repeatRate, frame = Time.frameCount });
		}
	}

	internal class Invocation {
		public MonoBehaviour owner;
		public string name;
		public float time, rate;
		public int frame;
	}

	/// <summary>Finds and calls a script's methods by name (any visibility, base classes included), logging what they throw.</summary>
	internal static class Messages {
		const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		static readonly Dictionary<(Type, string), MethodInfo[]> s_Cache = new Dictionary<(Type, string), MethodInfo[]>();

		static MethodInfo[] Named(Type type, string name) {
			if (s_Cache.TryGetValue((type, name), out MethodInfo[] found)) return found;
			var list = new List<MethodInfo>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(All))
					if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1) list.Add(m);
			return s_Cache[(type, name)] = list.ToArray();
		}
		/// <summary>The method taking the value when there is one (and it fits), else the one without parameters.</summary>
		internal static MethodInfo Find(Type type, string name, object value) {
			MethodInfo none = null, one = null;
			foreach (MethodInfo m in Named(type, name)) {
				ParameterInfo[] ps = m.GetParameters();
				if (ps.Length == 0) none = none ?? m;
				else if (one == null && (value == null || ps[0].ParameterType.IsInstanceOfType(value))) one = m;
			}
			return value != null ? one ?? none : none ?? one;
		}
		internal static object Invoke(MonoBehaviour mb, MethodInfo m, object value) {
			try {
				return m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { value });
			} catch (TargetInvocationException e) {
				Player.LogException(e.InnerException ?? e);
			} catch (Exception e) {
				Player.LogException(e);
			}
			return null;
		}
		/// <summary>Calls a lifecycle message without parameters; a returned IEnumerator runs as a coroutine (IEnumerator Start).</summary>
		internal static void Call(MonoBehaviour mb, string name) {
			MethodInfo m = Find(mb.GetType(), name, null);
			if (m == null || m.GetParameters().Length != 0) return;
			if (Invoke(mb, m, null) is IEnumerator e) mb.StartCoroutine(e);
		}
		/// <summary>SendMessage on one GameObject: every script holding the method gets it; returns whether one did.</summary>
		internal static bool Send(GameObject go, string name, object value) {
			bool got = false;
			foreach (Component c in go.m_Components.ToArray()) {
				if (!(c is MonoBehaviour mb) || !Object.Alive(mb)) continue;
				MethodInfo m = Find(mb.GetType(), name, value);
				if (m == null) continue;
				got = true;
				if (Invoke(mb, m, value) is IEnumerator e) mb.StartCoroutine(e);
			}
			return got;
		}
	}
}
