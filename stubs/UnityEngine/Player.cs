// Stand-in for the engine's player loop (Player, not a Unity name) and UnityEngine.Time: the host runs frames; each runs the scripts in Unity's order.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public static class Time {
		public static float time { get; internal set; }
		public static float unscaledTime { get; internal set; }
		public static int frameCount { get; internal set; }
		public static float timeScale { get; set; } = 1f;
		/// <summary>
		/// This value comes from the fixed Player.frameTime, so every frame has the same step;
		/// Unity measures the real duration of each frame instead.
		/// </summary>
		public static float deltaTime { get { return Player.frameTime * timeScale; } }
		public static float unscaledDeltaTime { get { return Player.frameTime; } }
	}

	public static class Player {
		public static float frameTime = 1f / 30f;
		public static List<string> logs = new List<string>(), warnings = new List<string>(), errors = new List<string>();

		internal static readonly List<GameObject> s_Roots = new List<GameObject>();
		internal static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
		internal static readonly List<Invocation> s_Invokes = new List<Invocation>();
		static readonly List<KeyValuePair<Object, float>> s_Destroys = new List<KeyValuePair<Object, float>>();
		static readonly List<Action> s_Later = new List<Action>();
		internal static int s_Phase = 4;   // 0 start, 1 fixed, 2 update, 3 end of frame, 4 between frames

		/// <summary>Runs at the start of the next frame (stand-ins answer callbacks this way).</summary>
		public static void Later(Action action) { s_Later.Add(action); }

		internal static void LogException(Exception e) { errors.Add(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace); }
		internal static void ScheduleDestroy(Object o, float at) { s_Destroys.Add(new KeyValuePair<Object, float>(o, at)); }
		/// <summary>A script going away: its coroutines and invokes stop.</summary>
		internal static void Forget(MonoBehaviour mb) {
			mb.StopAllCoroutines();
			s_Invokes.RemoveAll(i => i.owner == mb);
			s_Behaviours.Remove(mb);
		}

		/// <summary>Fresh world: every object destroyed, scene builders kept, time and logs reset.</summary>
		public static void Reset() {
			for (int pass = 0; pass < 3 && s_Roots.Count > 0; pass++)
				foreach (GameObject go in s_Roots.ToArray()) Object.DestroyNow(go);
			s_Roots.Clear();
			s_Behaviours.Clear();
			s_Coroutines.Clear();
			s_Invokes.Clear();
			s_Destroys.Clear();
			s_Later.Clear();
			UnityEngine.SceneManagement.SceneManager.ResetState();
			Time.time = Time.unscaledTime = 0f;
			Time.frameCount = 0;
			Time.timeScale = 1f;
			s_Phase = 4;
			logs.Clear();
			warnings.Clear();
			errors.Clear();
		}

		public static void Frame(int count = 1) {
			for (int n = 0; n < count; n++) {
				s_Phase = 0;
				DestroyDue();
				Time.frameCount++;
				Time.time += Time.deltaTime;
				Time.unscaledTime += frameTime;
				try {
					UnityEngine.SceneManagement.SceneManager.ProcessLoads();
					Action[] later = s_Later.ToArray();
					s_Later.Clear();
					foreach (Action a in later) {
						try { a(); } catch (Exception e) { LogException(e); }
					}
					foreach (MonoBehaviour mb in s_Behaviours.ToArray()) StartIfDue(mb);
					s_Phase = 1;
					// In this stub, FixedUpdate runs exactly once per frame and Time.deltaTime
					// inside it is the frame step. Unity runs FixedUpdate zero or more times per
					// frame on its own fixed step and reports fixedDeltaTime there.
					foreach (MonoBehaviour mb in s_Behaviours.ToArray()) if (Live(mb)) Messages.Call(mb, "FixedUpdate");
					RunCoroutines(1);
					s_Phase = 2;
					foreach (MonoBehaviour mb in s_Behaviours.ToArray()) {
						StartIfDue(mb);
						if (Live(mb)) Messages.Call(mb, "Update");
					}
					RunInvokes();
					RunCoroutines(2);
					foreach (MonoBehaviour mb in s_Behaviours.ToArray()) if (Live(mb)) Messages.Call(mb, "LateUpdate");
					s_Phase = 3;
					RunCoroutines(3);
					DestroyDue();
				} finally {
					s_Phase = 4;
				}
			}
		}

		/// <summary>Frames until Time.time has advanced by that many (scaled) seconds.</summary>
		public static void RunSeconds(float seconds) {
			float end = Time.time + seconds;
			for (int guard = 0; Time.time + 1e-4f < end && guard < 100000; guard++) Frame();
		}

		/// <summary>Frames until cond() holds (checked before each frame); returns whether it did.</summary>
		public static bool RunUntil(Func<bool> cond, int maxFrames = 3000) {
			for (int i = 0; i < maxFrames; i++) {
				if (cond()) return true;
				Frame();
			}
			return cond();
		}

		static bool Live(MonoBehaviour mb) { return mb.m_OnEnabled && mb.m_Started && !mb.m_Destroyed; }
		static void StartIfDue(MonoBehaviour mb) {
			if (mb.m_Started || !mb.m_OnEnabled || mb.m_Destroyed) return;
			mb.m_Started = true;
			Messages.Call(mb, "Start");
		}

		static void RunCoroutines(int phase) {
			foreach (Coroutine c in s_Coroutines.ToArray()) if (c.Ready(phase)) c.Step();
			s_Coroutines.RemoveAll(c => c.m_Done);
		}

		static void RunInvokes() {
			foreach (Invocation i in s_Invokes.ToArray()) {
				if (!s_Invokes.Contains(i) || Time.frameCount <= i.frame || Time.time + 1e-4f < i.time) continue;
				if (!Object.Alive(i.owner)) { s_Invokes.Remove(i); continue; }
				if (i.rate > 0f) i.time += i.rate; else s_Invokes.Remove(i);
				var m = Messages.Find(i.owner.GetType(), i.name, null);
				if (m != null) Messages.Invoke(i.owner, m, null);
			}
		}

		static void DestroyDue() {
			foreach (var d in s_Destroys.ToArray())
				if (Time.time + 1e-4f >= d.Value) {
					s_Destroys.Remove(d);
					Object.DestroyNow(d.Key);
				}
		}
	}
}
