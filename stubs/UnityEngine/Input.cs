// Stand-in for UnityEngine.Input: the host holds keys down or lets them go and moves the pointer.
//
// Host side, not Unity names: Input.SetKey(KeyCode key, bool held) and a settable Input.mousePosition.
// A release shows in GetKeyUp during the frame after SetKey(key, false) only, whether or not a script asks then.
// No hook is needed: releases are stamped with Time.frameCount, and Player.Reset (frameCount back to 0) lets everything go.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode { Escape = 27 }

	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		static readonly Dictionary<KeyCode, int> upFrame = new Dictionary<KeyCode, int>();
		static int frame;
		static Vector3 mouse;

		public static Vector3 mousePosition { get { Sync(); return mouse; } set { Sync(); mouse = value; } }

		public static void SetKey(KeyCode key, bool isHeld)
		{
			Sync();
			if (isHeld) held.Add(key);
			else if (held.Remove(key)) upFrame[key] = Time.frameCount + 1;
		}

		// A frame count lower than the last one seen means the world was reset.
		static void Sync()
		{
			int now = Time.frameCount;
			if (now < frame) { held.Clear(); upFrame.Clear(); mouse = Vector3.zero; }
			frame = now;
		}

		public static bool GetKeyUp(KeyCode key) { Sync(); return upFrame.TryGetValue(key, out int at) && at == frame; }
	}
}
