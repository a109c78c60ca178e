/*
 * Cycles the app language between "zh-tw" and "en" on each button click. Awake attaches the click
 * handler, which moves the saved language setting to the next list entry, persists it and sends it
 * to the server. It then fetches that language's text, appends it and notifies any language-update
 * listener.
 */
using UnityEngine;
using System.Collections.Generic;
using ZallaDexLogin;
using UnityEngine.UI;

public class languageChange : MonoBehaviour
{
	public GameObject languageButton;
	private List<string> languages;

	public languageChange ()
	{
		languages = new List<string> () { "zh-tw", "en" };
	}

	// Use this for initialization
	void Awake ()
	{
		UIEventListener.Get (languageButton).onClick = OnLanguageClick;
	}
	
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void OnLanguageClick (GameObject button)
	{
		// If the current setting is not in the list, clicks do nothing.
		if (languages.Contains (SystemSettings.SettingData.instance.language)) {
			int idx = languages.FindIndex (x => {
				return x == SystemSettings.SettingData.instance.language;
			});
			// For example, current "en" is index 1, which becomes 2, wraps to 0 and gives "zh-tw".
			idx++;
			if (idx >= languages.Count) {
				idx = 0;
			}
			SystemSettings.SettingData.instance.language = languages [idx];
			PxSave.save ();
			GameServer.SetLang (SystemSettings.SettingData.instance.language);
			GameServer.getLanguage (OnLanguageLoaded);
		}
	}

	private void OnLanguageLoaded (string error, string message)
	{
		// On error the fetched text is dropped and listeners are not notified.
		if (error == null) {
			TextLocalization.Language.appendLanguage (message);
			if (SystemSettings.SettingData.instance.onLanguageUpdate != null) {
				SystemSettings.SettingData.instance.onLanguageUpdate ();
			}
		}
	}
}
