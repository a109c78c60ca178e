/*
 * Shows the saved nickname, asks for confirmation, cleans the typed name and sends it to the game
 * server, then saves and displays it only when the server returns no error.
 */
using UnityEngine;
using System;
using ZallaDexLogin;

public class RenamePanel : MonoBehaviour {

	public UIInput nameInput;
	string actualNick;

	// Use this for initialization
	void OnEnable () {
	
		nameInput.value = PxSave.instance.playerName;

	}
	
	public void Rename()
	{
		ConfirmationWindow.Create(TextLocalization.Language.text("confirmNick"), OnConfirm);
	}

	void OnConfirm(bool confirm)
	{
		if (confirm)
		{
			Loading.Show ();
			
			// Pipes are removed because a pipe is used below to join the title to the name.
			string newName = nameInput.value.Replace("|", string.Empty);
			
			if (newName.Length > 20)
				newName = newName.Substring (0, 20);
			if (newName == string.Empty)
				newName = "Player";
			
			// The name is kept without the title, so the callback saves and shows only the name.
			actualNick = newName;
			
			if (PxSave.instance.playerTitle != null)
				newName += "|" + PxSave.instance.playerTitle;
			
			GameServer.changeNick (newName, new ZallaDexProfileCallback (OnNickChange));
		}
		else
		{
			gameObject.SetActive(false);
		}
	}

	void OnNickChange (string error, string message)
	{
		Loading.Hide ();

		if (error == null) 
		{
			PxSave.instance.playerName = actualNick;
			PxHUD.instance.m_PlayerName.text = actualNick;
		}
		// The panel closes whether or not the change succeeded.
		gameObject.SetActive (false);
	}
}
