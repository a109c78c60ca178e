/*
 * Handles one login button. A press greys every button type except Normal. The release picks the
 * login route by type, hides the panel, shows loading and calls the server. loginFinished either
 * restores the panel or goes offline on error, or splits the nickname into a name and an optional
 * title, copies IDs, and passes the server message to PxInit.StartGame as a language file. The
 * static newAccount tells PxInit whether to show the password panel first.
 */
using UnityEngine;
using ZallaDexLogin;

public class PxLogin : MonoBehaviour
{
	public LoginType type;
	UISprite mySprite;
	public static bool newAccount=false;
	public GameObject parentPanel;
	
	void Start()
	{
		mySprite = GetComponent<UISprite>();
	}

	public void OnPress(bool pressed)
	{
		if(pressed)
		{
			if(type!=LoginType.Normal) mySprite.color = Color.gray;
			return;
		}

		if(type!=LoginType.Normal) mySprite.color = Color.white;
		DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("Click");
		// Only Normal and Recover count as existing accounts; the other types set newAccount so
		// PxInit shows the password panel.
		if(type==LoginType.Normal || type==LoginType.Recover) newAccount=false;
		else newAccount=true;
		if(type==LoginType.Normal)
		{
			if(PxSave.instance.playerName==null) PxSave.instance.playerName = "HrPlayer";
			parentPanel.SetActive(false);
			Loading.Show();
			GameServer.qlogin(PxSave.instance.playerName, SystemSettings.SettingData.instance.language, loginFinished);
		}
		if(type==LoginType.FB)
		{
			// Temporary name with a random suffix from 1001 to 9998, since the integer
			// Random.Range excludes its maximum.
			PxSave.instance.playerName = "HrPlayer"+Random.Range(1001,9999);
			parentPanel.SetActive(false);
			Loading.Show();
			GameServer.loginFB(SystemSettings.SettingData.instance.language, loginFinished);
		}
		if(type==LoginType.Google)
		{
			PxSave.instance.playerName = "HrPlayer"+Random.Range(1001,9999);
			parentPanel.SetActive(false);
			Loading.Show();
			GameServer.loginGoogle(SystemSettings.SettingData.instance.language, loginFinished);
		}
		if(type==LoginType.Recover)
		{
			// Recovery needs an ID of at least 9 characters and a non-empty password; otherwise
			// the release ends here with the panel still visible.
			if(RecoverPanel.instance.id.value.Length<9) return;
			if(RecoverPanel.instance.pass.value.Length<1) return;
			parentPanel.SetActive(false);
			Loading.Show();
			// The ID and password are concatenated into a single credential string.
			GameServer.rlogin(RecoverPanel.instance.id.value + RecoverPanel.instance.pass.value, SystemSettings.SettingData.instance.language, loginFinished);
		}
		if(type==LoginType.Register)
		{
			PxSave.instance.playerName = "HrPlayer"+Random.Range(1001,9999);
			parentPanel.SetActive(false);
			Loading.Show();
			// Register drops the "log" key before the quick login.
			if(PlayerPrefs.HasKey("log")) PlayerPrefs.DeleteKey("log");
			GameServer.qlogin(PxSave.instance.playerName, SystemSettings.SettingData.instance.language, loginFinished);
		}
	}

	void loginFinished(string error, string message)
	{
		if(error!=null)
		{
			Loading.Hide();
			// A device mismatch switches the screen to the new-account options.
			if(error=="Device not matched") 
			{
				TextEffect.Notice(TextLocalization.Language.text("deviceErr"));
				parentPanel.SetActive(true);
				PxInit.instance.normalLogin.SetActive(false);
				PxInit.instance.newAccount.SetActive(true);
			}
			else if(error=="Incorrect ID/Password")
			{
				TextEffect.Notice(TextLocalization.Language.text("passErr"));
				parentPanel.SetActive(true);
			}
			else PxInit.OfflineStart("login:"+error);
			return;
		}

		// A nick such as "Player|T1" gives name "Player" and title "T1" when titleBack has that
		// key; otherwise the title is null.
		string[] nick = GameServer.playerInfo.nick.Split('|');
		PxSave.instance.playerName = nick[0];
		if(nick.Length>1 && MjConfig.Instance.titleBack.ContainsKey(nick[1]))
			PxSave.instance.playerTitle = nick[1];
		else
			PxSave.instance.playerTitle = null;
		PxSave.instance.playerID = GameServer.playerInfo.pid;
		PxSave.instance.fbID = GameServer.playerInfo.fbID;
		PxSave.instance.googleID = GameServer.playerInfo.googleID;
		PxInit.StartGame(message);
	}

	public enum LoginType{Normal, FB, Google, Register, Recover}
}
