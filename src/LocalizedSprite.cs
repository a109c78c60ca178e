/*
 * Sets a UISprite's atlas for the current language, from MjGameControl's UIAtlases or MJAtlases as
 * isUIAtlas picks. It refreshes on enable and on each language update, listening from Awake to
 * OnDestroy.
 */
using UnityEngine;

public class LocalizedSprite : MonoBehaviour {
	public bool isUIAtlas;
	public bool pixelPerfect;
	private UISprite sprite;
	void Awake () {
		SystemSettings.SettingData.instance.onLanguageUpdate += checkLocalization;
	}
	void OnDestroy(){
		SystemSettings.SettingData.instance.onLanguageUpdate -= checkLocalization;
	}
	// Update is called once per frame
	void Update () {
	
	}

	void OnEnable(){
		checkLocalization ();
	}

	void checkLocalization(){
		// Nothing changes until MjGameControl.instance exists.
		if(MjGameControl.instance == null)
			return;
		if(sprite == null)
			sprite = GetComponent<UISprite>();
		if(SystemSettings.SettingData.instance.language == "zh-tw"){
			sprite.atlas = isUIAtlas ? MjGameControl.instance.UIAtlases[0] : MjGameControl.instance.MJAtlases[0];
		}else if(SystemSettings.SettingData.instance.language == "en"){
			sprite.atlas = isUIAtlas ? MjGameControl.instance.UIAtlases[1] : MjGameControl.instance.MJAtlases[1];
		}else if(SystemSettings.SettingData.instance.language == "jp"){
			sprite.atlas = isUIAtlas ? MjGameControl.instance.UIAtlases[2] : MjGameControl.instance.MJAtlases[2];
		}else{
			sprite.atlas = isUIAtlas ? MjGameControl.instance.UIAtlases[0] : MjGameControl.instance.MJAtlases[0];
		}
		// Refits the sprite to its pixel size after the atlas change.
		if(pixelPerfect)
			sprite.MakePixelPerfect();
	}
}
