/*
 * Sets a SpriteRenderer's sprite from sprites by current language, refreshing on Start, on enable
 * and on each language update.
 */
using UnityEngine;

public class LocalizedSpriteRender : MonoBehaviour {
	public Sprite[] sprites;
	public bool pixelPerfect;
	private SpriteRenderer renderer;
	void Start () {
		checkLocalization ();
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
		// Returns early while MjGameControl.instance is missing, though the sprites come from this
		// component.
		if(MjGameControl.instance == null)
			return;
		if(renderer == null)
			renderer = GetComponent<SpriteRenderer>();
		if(SystemSettings.SettingData.instance.language == "zh-tw"){
			renderer.sprite = sprites[0];
		}else if(SystemSettings.SettingData.instance.language == "en"){
			// Only en uses index 1; every other language gets index 0.
			renderer.sprite = sprites[1];
		}else{
			renderer.sprite = sprites[0];
		}
		
	}
}
