/*
 * Registers ButtonClick through UIEventListener as the click handler of _chooseScene; a click on
 * it shows _lobby_Open, hides _lobby_Close and hides this object's parent.
 */
using UnityEngine;
using DarkTonic.MasterAudio;

public class GoToBetUI : MBehaviour
{
	public GameObject _chooseScene;
	public GameObject _lobby_Open;
	public GameObject _lobby_Close;
	bool bettrue;

	void Awake ()
	{
	UIEventListener.Get (_chooseScene).onClick = ButtonClick;
	}

	void ButtonClick (GameObject button)
	{
		Debug.Log (button);
		if (button == _chooseScene) {
			_lobby_Open.SetActive (true);
			_lobby_Close.SetActive (false);
			transform.parent.gameObject.SetActive (false);	
		}
	}
}
