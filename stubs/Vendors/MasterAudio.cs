// Stand-in for Dark Tonic's Master Audio: nothing is heard; each sound asked for is recorded with the volume it would play at.
// Test hooks: `played` (sound names, in order), `playedVolumes` (same order: volumePercentage x MasterVolumeLevel;
// a sound asked for at volume 0 is still recorded, with 0). VendorStandIns.Reset() clears them.
using System.Collections.Generic;

namespace DarkTonic.MasterAudio
{
	public static class MasterAudio
	{
		public static List<string> played = new List<string>();
		public static List<float> playedVolumes = new List<float>();

		static float masterVolume = 1f, playlistVolume = 1f;
		public static float MasterVolumeLevel { get { return masterVolume; } set { masterVolume = UnityEngine.Mathf.Clamp01(value); } }
		public static float PlaylistMasterVolume { get { return playlistVolume; } set { playlistVolume = UnityEngine.Mathf.Clamp01(value); } }

		public static bool PlaySoundAndForget(string sType, float volumePercentage = 1f, float? pitch = null, float delaySoundTime = 0f, string variationName = null)
		{
			if (string.IsNullOrEmpty(sType)) return false;
			played.Add(sType);
			playedVolumes.Add(volumePercentage * masterVolume);
			return true;
		}

		public static void ChangePlaylistByName(string playlistName, bool playFirstClip = true)
		{
		}

		internal static void Reset()
		{
			played.Clear();
			playedVolumes.Clear();
			masterVolume = playlistVolume = 1f;
		}
	}
}
