/*
 * Settings panel whose music and sound buttons toggle stored volumes directly, while the
 * Set*Display methods draw a switch state supplied from outside. Awake adds the click handlers
 * with +=, so they run alongside any other handlers on the same buttons. Each toggle flips the
 * volume between 0 and 1, relabels it ON or OFF, applies the volume and saves.
 */
using UnityEngine;

public class UI_SystemMenu : UI_FloatMenu {

    public GameObject m_MusicButton;
    public GameObject m_SoundButton;
    public GameObject m_LangButton;
    public GameObject m_InquiryButton;
    public GameObject m_CreditButton;
    public GameObject m_HomePageButton;
    public GameObject m_FbPageButton;
    public GameObject m_GpPageButton;

    public Transform m_MusicSwitch;
    public GameObject m_MusicBan;

    public Transform m_SoundSwitch;
    public GameObject m_SoundBan;
    public bool m_IsMusicOn;
    public bool m_IsSoundOn;

    public LangType m_NowLang;
    public UILabel m_musicSwitch;
    public UILabel m_soundSwitch;

    void Awake() {
        UIEventListener.Get(m_MusicButton).onClick += OnMusicClick;
        UIEventListener.Get(m_SoundButton).onClick += OnSoundClick;
    }

    public void SetMusicDisplay(bool i_isOn) {
        this.m_IsMusicOn = i_isOn;
        // The knob sits at x = 26 when on and x = -26 when off; the ban overlay shows only when
        // off.
        this.m_MusicSwitch.localPosition = i_isOn ? new Vector3(26f, 0f, 0f) : new Vector3(-26f, 0f, 0f);
        this.m_MusicBan.SetActive(!i_isOn);
    }

    public void SetSoundDisplay(bool i_isOn) {
        this.m_IsSoundOn = i_isOn;
        this.m_SoundSwitch.localPosition = i_isOn ? new Vector3(26f, 0f, 0f) : new Vector3(-26f, 0f, 0f);
        this.m_SoundBan.SetActive(!i_isOn);
    }

    public void SetLangDisplay(LangType i_lang) {
        // Only records the language; nothing on screen changes here.
        m_NowLang = i_lang;
    }

    void OnMusicClick(GameObject i_Go) {
        // Exactly 0 becomes 1 and any other value becomes 0, so a stored 0.5 toggles to off.
        SystemSettings.SettingData.instance.musicVolume = SystemSettings.SettingData.instance.musicVolume == 0f ? 1f : 0f;
        // The label follows the stored volume, not m_IsMusicOn; SetMusicDisplay is not called
        // here: the controller's handler on the same button moves the knob.
        m_musicSwitch.text = SystemSettings.SettingData.instance.musicVolume == 0f ? "OFF" : "ON";
       // The new volume is applied before PxSave.save persists it.
       SystemSettings.SoundSettings.updateVolume();
       PxSave.save();
    }

    void OnSoundClick(GameObject i_Go) {
        // Toggles sfxVolume the same way as music; m_IsSoundOn and the knob are left as they were.
        SystemSettings.SettingData.instance.sfxVolume = SystemSettings.SettingData.instance.sfxVolume == 0f ? 1f : 0f;
        m_soundSwitch.text = SystemSettings.SettingData.instance.sfxVolume == 0f ? "OFF" : "ON";
        SystemSettings.SoundSettings.updateVolume();
        PxSave.save();
        Debug.Log("OnSoundClick");
    }

   
}
