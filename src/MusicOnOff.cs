/*
 * Two buttons toggle music and sound-effect volume: zero becomes 1 and any other value becomes 0.
 * Each click reapplies volumes through SoundSettings, then persists through PxSave.
 */
using UnityEngine;
using SystemSettings;

public class MusicOnOff : MonoBehaviour {
    public GameObject m_MusicButton;
    public GameObject m_SoundButton;

	void Start () {
        m_MusicButton.AddComponent<ButtonGeneric>().Setup(new EventDelegate(OnMusicClick), "Click", 0);	
		m_SoundButton.AddComponent<ButtonGeneric>().Setup(new EventDelegate(OnSoundClick), "Click", 0);	
	}

	void OnMusicClick() {
        SettingData.instance.musicVolume = SettingData.instance.musicVolume == 0 ? 1 : 0;
        SoundSettings.updateVolume();
        PxSave.save();
	}

	void OnSoundClick() {
        SettingData.instance.sfxVolume = SettingData.instance.sfxVolume == 0 ? 1 : 0;
        SoundSettings.updateVolume();
        PxSave.save();
	}
}
