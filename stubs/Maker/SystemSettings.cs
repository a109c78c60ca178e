// Stand-in for the maker's SystemSettings library: the player's settings and handing the volumes to MasterAudio.
using System;

namespace SystemSettings
{
	public class SettingData
	{
		/// <summary>The settings in use (tests may replace it with a fresh one).</summary>
		public static SettingData instance = new SettingData();

		public string language = "en";
		public float sensitivity = 1f;
		public float musicVolume = 1f;
		public float sfxVolume = 1f;
		/// <summary>Raised by the game when the language text has changed.</summary>
		public Action onLanguageUpdate;
	}

	public static class SoundSettings
	{
		/// <summary>Applies the music and sound-effect volumes to MasterAudio.</summary>
		public static void updateVolume()
		{
			DarkTonic.MasterAudio.MasterAudio.PlaylistMasterVolume = SettingData.instance.musicVolume;
			DarkTonic.MasterAudio.MasterAudio.MasterVolumeLevel = SettingData.instance.sfxVolume;
		}
	}
}
