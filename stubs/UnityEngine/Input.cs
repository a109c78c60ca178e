// Stand-in for UnityEngine.Input: the host holds keys down or lets them go and moves the pointer; Up edges are found once per frame.
//
// Host side, not Unity names: Input.SetKey(KeyCode key, bool held) and a settable Input.mousePosition.
// A key change shows in GetKeyUp during the next frame only.
// No hook is needed: the edges are worked out from Time.frameCount, and Player.Reset (frameCount back to 0) lets everything go.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode { Escape = 27 }

	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), seen = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> up = new HashSet<KeyCode>();
		static int frame;
		static Vector3 mouse;

		public static Vector3 mousePosition { get { Sync(); return mouse; } set { Sync(); mouse = value; } }

		public static void SetKey(KeyCode key, bool isHeld) { Sync(); if (isHeld) held.Add(key); else held.Remove(key); }

		// The state a frame sees is taken when the frame first asks.
		static void Sync()
		{
			int now = Time.frameCount;
			if (now == frame) return;
			if (now < frame) { held.Clear(); seen.Clear(); mouse = Vector3.zero; }
			frame = now;
			up.Clear();
			foreach (KeyCode k in seen) if (!held.Contains(k)) up.Add(k);
			seen.Clear();
			seen.UnionWith(held);
		}

		public static bool GetKeyUp(KeyCode key) { Sync(); return up.Contains(key); }
	}
}
