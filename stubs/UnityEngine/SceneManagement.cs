// Stand-in for UnityEngine.SceneManagement: scenes are builders the host registers; a load takes effect at the start of the next frame.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	/// <summary>An asynchronous scene load; a coroutine yielding it waits until isDone.</summary>
	public class AsyncOperation : CustomYieldInstruction {
		internal float m_Progress;
		internal bool m_Done;
		public bool allowSceneActivation { get; set; } = true;
		public float progress { get { return m_Progress; } }
		public override bool keepWaiting { get { return !m_Done; } }
	}
}

namespace UnityEngine.SceneManagement {
	public enum LoadSceneMode { Single, Additive }

	public struct Scene {
		internal SceneManager.Entry m_Entry;
		public string name { get { return m_Entry?.name; } }
		public bool isLoaded { get { return m_Entry != null && SceneManager.s_Loaded.Contains(m_Entry); } }
	}

	public static partial class SceneManager {
		internal class Entry { public int index; public string name; public Action builder; }
		class LoadRequest { public Entry entry; public LoadSceneMode mode; public AsyncOperation op; }

		static readonly List<Entry> s_Entries = new List<Entry>();
		internal static readonly List<Entry> s_Loaded = new List<Entry>();
		static readonly List<LoadRequest> s_Pending = new List<LoadRequest>();
		static Entry s_Active;

		/// <summary>The host's part: the builder makes the scene's objects when the scene loads.</summary>
		public static void Register(int buildIndex, string name, Action builder) {
			s_Entries.RemoveAll(e => e.index == buildIndex || string.Equals(e.name, name, StringComparison.OrdinalIgnoreCase));
			s_Entries.Add(new Entry { index = buildIndex, name = name, builder = builder });
		}

		public static Scene GetActiveScene() { return new Scene { m_Entry = s_Active }; }
		public static Scene GetSceneByName(string name) { return new Scene { m_Entry = s_Loaded.Find(e => Is(e, name)) }; }

		public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode = LoadSceneMode.Single) { Request(s_Entries.Find(e => e.index == sceneBuildIndex), "#" + sceneBuildIndex, mode, null); }
		public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single) { Request(s_Entries.Find(e => Is(e, sceneName)), sceneName, mode, null); }
		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode = LoadSceneMode.Single) {
			return Request(s_Entries.Find(e => e.index == sceneBuildIndex), "#" + sceneBuildIndex, mode, new AsyncOperation());
		}
		public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode = LoadSceneMode.Single) {
			return Request(s_Entries.Find(e => Is(e, sceneName)), sceneName, mode, new AsyncOperation());
		}

		static bool Is(Entry e, string name) {
			return string.Equals(e.name, name, StringComparison.OrdinalIgnoreCase) || (name ?? "").EndsWith("/" + e.name + ".unity", StringComparison.OrdinalIgnoreCase);
		}
		static AsyncOperation Request(Entry entry, string asked, LoadSceneMode mode, AsyncOperation op) {
			if (entry == null) {
				Player.errors.Add("Scene '" + asked + "' couldn't be loaded because it has not been added to the build settings.");
				return null;
			}
			s_Pending.Add(new LoadRequest { entry = entry, mode = mode, op = op });
			return op;
		}

		/// <summary>Start of a frame: requested loads take effect in order; an async one held by allowSceneActivation stops at 0.9.</summary>
		internal static void ProcessLoads() {
			LoadRequest[] pending = s_Pending.ToArray();
			s_Pending.Clear();
			bool held = false;
			foreach (LoadRequest r in pending) {
				if (held || (r.op != null && !r.op.allowSceneActivation)) {
					if (r.op != null) r.op.m_Progress = 0.9f;
					held = true;
					s_Pending.Add(r);
					continue;
				}
				Load(r.entry, r.mode);
				// An async load completes whole at the start of the next frame here, with progress
				// jumping from 0 to 1. Unity loads across several frames and reports progress as
				// it goes.
				if (r.op != null) { r.op.m_Progress = 1f; r.op.m_Done = true; }
			}
		}

		static void Load(Entry entry, LoadSceneMode mode) {
			if (mode == LoadSceneMode.Single) {
				foreach (GameObject go in Player.s_Roots.ToArray()) if (!go.m_DontDestroy) Object.DestroyNow(go);
				s_Loaded.Clear();
				s_Active = entry;
			}
			s_Loaded.Remove(entry);
			s_Loaded.Add(entry);
			if (s_Active == null) s_Active = entry;
			try { entry.builder?.Invoke(); } catch (Exception e) { Player.LogException(e); }
		}

		internal static void ResetState() {
			s_Loaded.Clear();
			s_Pending.Clear();
			s_Active = null;
		}
	}
}
