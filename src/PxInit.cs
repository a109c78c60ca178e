using UnityEngine;
using System.Collections;
using ZallaDexLogin;

public class PxInit : MonoBehaviour
{
	public UILabel idLabel;
	public static PxInit instance;
	private string languageFile;
	public GameObject offlineAlert;
	public GameObject oldVerAlert;
	public GameObject normalLogin;
	public GameObject newAccount;
	public GameObject passPanel;
	public PxHUD hud;
	public UITexture logoTexture;
	public Texture[] logoMats;
	public static int versionCode = 4;

	void Awake()
	{
		instance = this;
		Time.timeScale = 1.0f;
		Application.targetFrameRate = 30;
		
		if(!audioLoaded){
			if(!UnityEngine.SceneManagement.SceneManager.GetSceneByName("audio").isLoaded)
				UnityEngine.SceneManagement.SceneManager.LoadScene("audio", UnityEngine.SceneManagement.LoadSceneMode.Additive);
			audioLoaded = true;
		}

		if(Application.systemLanguage==SystemLanguage.Japanese)
		{
			SystemSettings.SettingData.instance.language = "jp";
		}
		else if(Application.systemLanguage==SystemLanguage.Chinese || Application.systemLanguage==SystemLanguage.ChineseTraditional || Application.systemLanguage==SystemLanguage.ChineseSimplified)
		{
			SystemSettings.SettingData.instance.language = "zh-tw";
		}
		else
			SystemSettings.SettingData.instance.language = "en";
		PxSave.load();
		if(SystemSettings.SettingData.instance.language == "zh-tw")
		{logoTexture.mainTexture = logoMats[0];}
		else if(SystemSettings.SettingData.instance.language == "en")
		{logoTexture.mainTexture = logoMats[1];}
		else if(SystemSettings.SettingData.instance.language == "jp")
		{logoTexture.mainTexture = logoMats[2];}
		else
		{logoTexture.mainTexture = logoMats[0];}

        GameServer.setGame("YOUR_GAME_ID", "42(1.00)");
		
		string ad = "YOUR_AD_ID";
		#if UNITY_WEBPLAYER
		
		#else
		if(!TapjoyUnity.Tapjoy.IsConnected) TapjoyUnity.Tapjoy.Connect();
		#endif
		TelroTro.AdsController.init(ad);
	}

	static void OnTapjoyConnect()
	{
		TapjoyUnity.Tapjoy.OnConnectSuccess -= OnTapjoyConnect;
		TapjoyUnity.Tapjoy.SetUserID(GameServer.playerInfo.pid.Replace(".", string.Empty));
	}

	void OnIapInited(string error, string message)
	{
	}

	void Start()
	{
		StartCoroutine(VersionChecker(GameServer.gameID));
		keyUpdated = false;
		if(PxSave.instance.wallpaper!=null)
			MjTextureController.instance.SetWallpaper(PxSave.instance.wallpaper);
		if(PxSave.instance.tileback!=null)
			MjTextureController.instance.SetTile(PxSave.instance.tileback);

		GameServer.updatePKey(pKeyUpdated);
	}

	bool keyUpdated;
	void pKeyUpdated(string error, string message)
	{
		if(error==null)
		{
			ZalladexConnection.TcpNetwork.instance.setkey();
		}

		keyUpdated = true;
		if(PlayerPrefs.HasKey("log"))
		{
			idLabel.text = (PxSave.instance.playerID==null || PxSave.instance.playerID==string.Empty) ? string.Empty : "ID "+PxSave.instance.playerID;
			normalLogin.SetActive(true);
			newAccount.SetActive(false);
		}
		else
		{
			normalLogin.SetActive(false);
			newAccount.SetActive(true);
			idLabel.text = string.Empty;
		}
	}

	IEnumerator VersionChecker(string gameID)
	{
		WWWForm form = new WWWForm();
		form.AddField("game", gameID);
		          
		WWW wwwPost = new WWW("http://www.zalladex.com/versionCheck.php", form);
		yield return null;
		SystemSettings.SoundSettings.updateVolume();
		DarkTonic.MasterAudio.MasterAudio.ChangePlaylistByName("PxHrMain");
		yield return wwwPost;
		
		if (wwwPost.error == null)
		{
			int currentVer=0;
			int.TryParse(wwwPost.text, out currentVer); Debug.Log(currentVer);
			if(currentVer>versionCode)
			{
				normalLogin.transform.parent.gameObject.SetActive(false);
				oldVerAlert.SetActive(true);
			}
		}
	}

	public static bool audioLoaded = false;
	public static void StartGame(string languagefile)
	{
		if(TapjoyUnity.Tapjoy.IsConnected) TapjoyUnity.Tapjoy.SetUserID(GameServer.playerInfo.pid.Replace(".", string.Empty));
		else
		{
			TapjoyUnity.Tapjoy.OnConnectSuccess += OnTapjoyConnect;
			TapjoyUnity.Tapjoy.Connect();
		}
		if(languagefile.Length>0)
		{TextLocalization.Language.appendLanguage(languagefile);
			if(PxSave.instance.wallpaper!=null)
				MjTextureController.instance.SetWallpaper(PxSave.instance.wallpaper);
		}
        PxSave.UpdateStats(GameServer.playerStats);

        if (PxLogin.newAccount)
        {
            PxLogin.newAccount = false;
            instance.StartCoroutine(instance.showPass());
        }
        else
            instance.StartCoroutine(instance.StartGameC());
    }

	public static void OfflineStart(string error)
	{
		Loading.Hide();
		instance.offlineAlert.SetActive(true);
	}

    IEnumerator showPass()
    {
        Loading.Hide();
        passPanel.SetActive(true);
        Debug.Log("PassPanleis true 啟用");
        yield return null;
        while (passPanel.activeSelf)
        {
            yield return null;
        }
        yield return null;
        StartCoroutine(StartGameC());
    }

    IEnumerator StartGameC()
    {
        ZalladexIAP.IapController.instance.Init(new string[] {"hrfrenzy.gem.10", "hrfrenzy.gem.60","hrfrenzy.gem.120",
                                  "hrfrenzy.gem.300","hrfrenzy.gem.600","hrfrenzy.gem.850"}, OnIapInited, BuyGemTab.OnTransactionCompleted);
        LoadLevel();
        Loading.Hide();
        yield return null;
    }

	void OnDisable()
	{
		instance = null;
	}

	#region changeScene

	public void LoadLevel()
	{
		hud.Init();
		Destroy(gameObject);
	}
	#endregion changeScene

	public void Restart()
	{
		GameServer.Release();
		TextEffect.Release();
		instance = null;
		Application.LoadLevel(0);
	}

	public void DownloadNewVersion()
	{
		Application.OpenURL("http://www.zalladex.com/getGame.php?game=mahjong");
	}
}
