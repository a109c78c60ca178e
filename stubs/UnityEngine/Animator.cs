// Stand-in for UnityEngine.Animator: parameters kept by name; the recorder keeps its start, stop and playback times (no animation is played).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetFloat(string name, float value) { floats[name] = value; }
		public float GetFloat(string name) { float v; return floats.TryGetValue(name, out v) ? v : 0f; }
		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { bool v; return bools.TryGetValue(name, out v) && v; }

		// Recorder. Times are seconds of Time.time relative to the StartRecording call; -1 before anything was recorded.
		bool recording, playingBack;
		float recordStartedAt, stopTime = -1f, startTime = -1f, playTime;
		int frameLimit;

		public void StartRecording(int frameCount)
		{
			recording = true;
			playingBack = false;
			frameLimit = frameCount;
			recordStartedAt = Time.time;
			startTime = 0f;
			stopTime = 0f;
		}

		public void StopRecording()
		{
			if (!recording) return;
			stopTime = Time.time - recordStartedAt;
			recording = false;
			// With a frame limit only the last frames stay in the buffer.
			if (frameLimit > 0) startTime = Mathf.Max(0f, stopTime - frameLimit * Player.frameTime * Time.timeScale);
		}

		public float recorderStartTime { get { return startTime; } set { startTime = value; } }
		public float recorderStopTime { get { return recording ? Time.time - recordStartedAt : stopTime; } set { stopTime = value; } }

		public void StartPlayback()
		{
			StopRecording();
			playingBack = true;
			playTime = Mathf.Max(startTime, 0f);
		}

		public void StopPlayback() { playingBack = false; }

		// Only meaningful in playback: kept within the recorded span; -1 otherwise.
		public float playbackTime
		{
			get { return playingBack ? playTime : -1f; }
			set { if (playingBack) playTime = Mathf.Clamp(value, Mathf.Max(startTime, 0f), Mathf.Max(stopTime, 0f)); }
		}
	}
}
