/*
 * Shows a localized yes/no quit dialog when Escape is released, once enabled through SetActive,
 * which creates a single persistent instance on its first call. The showing flag blocks further
 * dialogs until the close callback clears it, and only a yes answer quits the application.
 */
using UnityEngine;

public class AndroidQuitDialog:MonoBehaviour {
	public bool activated;
	private static AndroidQuitDialog _instance;
	
	public bool showing=false;
		
	public static void SetActive(bool on) {
		if (_instance==null) {
			GameObject go = new GameObject();
			go.name="Android ESC";
			DontDestroyOnLoad(go);
			_instance = go.AddComponent<AndroidQuitDialog>();
		}
		
		_instance.activated = on;
	}
	
	void Update() {
		if (activated==false) return;
		if (showing) return;
		
		if (Input.GetKeyUp(KeyCode.Escape)) {
			showing = true;
			AndroidDialog dialog = AndroidDialog.Create(TextLocalization.Language.text("quitTitle"),
			                                            TextLocalization.Language.text("quitMsg"), TextLocalization.Language.text("quitYes"), TextLocalization.Language.text("quitNo"));

			dialog.ActionComplete+=onDiagClose;
		}
		
	}
	void onDiagClose(AndroidDialogResult e) {
		switch (e) {
		case AndroidDialogResult.YES:
			Application.Quit();
			break;
		case AndroidDialogResult.NO:
			break;
		}
		
		showing =false;
	}
}
