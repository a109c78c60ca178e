/*
 * Drives the main lobby HUD. Init fills player labels from the local save, sets offerwall
 * callbacks and notifications, then either opens the check-in panel or fetches mail. A mail result
 * opens the mail panel if any mail is unread; otherwise it asks the multiplayer server about an
 * unfinished room and, when one is reported, picks a stage from the player's coins and starts a
 * game. ReturnToMenu refreshes the same data after a match, and focus tracking restarts the scene
 * after a long absence. The static instance is how CheckinTab and other code reach it.
 */
using UnityEngine;
using System.Collections;
using ZallaDexLogin;

public class PxHUD : MBehaviour
{
	public static PxHUD instance;
	public UITexture profilePic;
	public UILabel m_PlayerName;
	public UILabel m_playerNameAccInfo;
	public UILabel m_LevelValue;
	public UISprite m_TitleBack;
	public UISprite m_TitleWord;
	public UILabel m_CoinValue;
	public UILabel m_StoneValue;
	public UILabel m_StoneValue2;
	public UILabel m_CoinValuePlayInfo;
	public UILabel m_StoneValuePlayInfo;
	public UILabel creditLabel;
	public GameObject background;
	public GameObject menu;
	public GameObject mailPanel;
	public P5UI_125 titleChanger;
	public GameObject[] LobbyContents;
	public GameObject checkinPanel;
	public UILabel m_win_label;
	public UILabel showPlayLV = null;
	public UILabel showPlayExp = null;
	/// <summary>
	/// Counts mail polls after the offerwall closes; reset in OnTapjoyClosed.
	/// </summary>
	private int mailRetry=0;

	void OnEnable()
	{
		background.SetActive(true);
	}

	void OnDisable()
	{
		background.SetActive(false);
	}

	void Awake()
	{
		instance = this;
		// Game speed comes from the saved sensitivity setting and is reapplied after check-in and
		// mail.
		PxSave.SetGameSpeed(SystemSettings.SettingData.instance.sensitivity);
		OfferwallButton.SetGemCallback(OnOfferwallReward);
	}

	void OnOfferwallReward(int gem)
	{
		// Zero or negative rewards are ignored: nothing is shown or credited.
		if(gem < 1) return;
		TextEffect.Notice(TextLocalization.Language.text("earn")+' '+gem.ToString("N0")+' '+TextLocalization.Language.text("gem"));
		PxSave.earnCurrency(InGameCurrency.gem, gem);
	}

	public void Init()
	{
		gameObject.SetActive(true);
		m_PlayerName.text = PxSave.instance.playerName;
		m_playerNameAccInfo.text = m_PlayerName.text;
		m_LevelValue.text = PxSave.instance.level.ToString();
		showPlayLV.text = m_LevelValue.text;
		
		if(PxSave.instance.playerTitle!=null)
			titleChanger.ChangeTitle(PxSave.instance.playerTitle);

		OfferwallButton.SetTapjoyCallback(OnTapjoyClosed);
		OfferwallButton.PreloadTapjoy();

		AndroidQuitDialog.SetActive(true);
		updateHUD();

		Texture2D pic = GameServer.ProfilePic;
		if(pic!=null)
		{
			profilePic.mainTexture = pic;
		}

		PxSave.instance.FetchItem();
		PxSave.save();

		// Only one of the two runs here: with a pending check-in, mail is fetched later through
		// FinishCheckin when the check-in panel closes.
		if(GameServer.playerInfo.canCheckin)
		{
			CheckinTab.firstOpen = true;
			OpenPanelButton.Open(checkinPanel);
		}
		else GameServer.getMail(OnMailReceived);

		GameServer.missionQuery(0, OnMissionLoaded);
		GameServer.retreiveLeaderboard("playerLvl", OnLeaderBoardLoaded);

		UpdateLocalNotifications();


        GameServer.statsQuery(new StatsQuery(StatsAction.earn, "BetTotal", 0), OnBetTotal);
	}

    void OnBetTotal(string error, string messagee)
    {
        if (error == null)
        {
        }
    }


	void OnCoinEarned(string error, string messagee, InGameCurrency field, int val)
	{
		if(error==null)
		{
		}
	}

	public void OnCoinPay(string error, string messagee, InGameCurrency field, int val)
	{
		if(error==null)
		{
			// The local balance is reduced only after the server reports no error.
			PxSave.pay(field, val);
		}
	}

	void OnCoinEarned(string error, string messagee)
	{
		if(error==null)
		{
				// Credits a fixed 999 coins, not the server's message.
				PxSave.earnCurrency(InGameCurrency.coin, 999);
		}
	}

	public void OnAddXP(string error, string message)
	{
		PxSave.HRxp(10);
	}

	void OnWinSet(string error, string message)
	{
	}

	void OnLeaderBoardLoaded(string error, string message)
	{
	}

	/// <summary>
	/// Time.timeScale is reset to 1 so the dice physics and the WaitForSeconds run at normal speed.
	/// The three dice are awaited until all settle, their face sum goes to the server, and they
	/// return to the pool 0.4 seconds later.
	/// </summary>
	IEnumerator checkinSequence()
	{
		Time.timeScale = 1.0f;
		menu.SetActive(false);
		TextEffect.Notice(TextLocalization.Language.text("checkinReward"));
		DiceRoll dice1 = ObjectPool.instance.GetObj<DiceRoll>("dice");
		DiceRoll dice2 = ObjectPool.instance.GetObj<DiceRoll>("dice");
		DiceRoll dice3 = ObjectPool.instance.GetObj<DiceRoll>("dice");
		dice1.roll(new Vector3(0.0f, 10.0f, -4f));
		dice2.roll(new Vector3(-2f, 10.0f, -7f));
		dice3.roll(new Vector3(2f, 10.0f, -7f));
		while(!dice1.isDone || !dice2.isDone || !dice3.isDone)
		{
			yield return null;
		}
		int sum = dice1.face+dice2.face+dice3.face;
		GameServer.checkInMJ(sum, OnFinishCollect);
		
		yield return new WaitForSeconds(0.4f);
		dice1.Release();
		dice2.Release();
		dice3.Release();
	}

	void OnFinishCollect(string error, string message)
	{
		if(error==null)
		{
			// The coin amount comes from playerInfo, not from the dice sum.
			TextEffect.Notice(TextLocalization.Language.text("getCoin")+StringFunction.MjCoinString(GameServer.playerInfo.checkinRewardO));
			PxSave.earnCurrency(InGameCurrency.coin, GameServer.playerInfo.checkinRewardO);
		}
		// The menu is restored and mail fetched whether or not the server reported an error.
		menu.SetActive(true);
		GameServer.getMail(OnMailReceived);
		PxSave.SetGameSpeed(SystemSettings.SettingData.instance.sensitivity);
	}

	public void FinishCheckin()
	{
		GameServer.getMail(OnMailReceived);
		PxSave.SetGameSpeed(SystemSettings.SettingData.instance.sensitivity);
	}

	public void updateHUD()
	{
		m_CoinValue.text = PxSave.instance.coin.ToString();
		m_CoinValuePlayInfo.text = m_CoinValue.text;
		m_win_label.text = PxSave.instance.win.ToString();
		Debug.Log("win 文字在這啦"+m_win_label.text);
		creditLabel.text = PxSave.instance.credit.ToString("N0");
		m_StoneValue.text = PxSave.instance.gem.ToString();
		m_StoneValue2.text = m_StoneValue.text;
		m_StoneValuePlayInfo.text = m_StoneValue.text;
		if(Acc_PlayInfo.instance != null)
		{
			Acc_PlayInfo.instance.coinvalue.text = PxSave.instance.coin.ToString();
		}
		Debug.Log("PxSave.instance.coin ========================= "+PxSave.instance.coin);

	}

	public void ReturnToMenu()
	{
		DarkTonic.MasterAudio.MasterAudio.ChangePlaylistByName("PxHrMain");
		// The level is reread from server stats, since a match may have changed it.
		PxSave.instance.level = GameServer.playerStats["playerLvl"].AsInt;
		m_LevelValue.text = PxSave.instance.level.ToString();
		showPlayLV.text = m_LevelValue.text;

		
		updateHUD();
		gameObject.SetActive(true);
		// Unlike OnMailReceived, this callback does not go on to check for an unfinished room.
		GameServer.getMail(OnMailRechecked);
		GameServer.missionQuery(0, OnMissionLoaded);
		GameServer.retreiveLeaderboard("playerLvl", OnLeaderBoardLoaded);
	}

	void OnMailRechecked(string error, string message)
	{
		
		Texture2D pic = GameServer.ProfilePic;
		if(pic!=null)
		{
			profilePic.mainTexture = pic;
		}
		// The first unread mail opens the panel, and the return keeps it from being opened again.
		for(int i=0;i<GameServer.Mail.Length;i++)
		{
			if(GameServer.Mail[i].isRead==false)
			{
				OpenPanelButton.Open(mailPanel);
				return;
			}
		}
	}

	void OnMailReceived(string error, string message)
	{
		Texture2D pic = GameServer.ProfilePic;
		if(pic!=null)
		{
			profilePic.mainTexture = pic;
		}
		for(int i=0;i<GameServer.Mail.Length;i++)
		{
			if(GameServer.Mail[i].isRead==false)
			{
				OpenPanelButton.Open(mailPanel);
				return;
			}
		}
		// Reached only when every mail is read.
		ZalladexConnection.MultiplayerNetwork.instance.CheckForUnfinishedRoom(OnRoomCheck);
	}

	void OnRoomCheck(SimpleJSON.JSONClass response)
	{
		if(response["action"].AsInt == 1)
		{
			MjGameControl.GameMode = GameMode.SingleMatch;
			MainHall.godMode = 0;
			int stage = 0;
			// Picks the highest affordable stage: stage rises while coins are at least
			// PointValue(stage+1)*50, stopping at 38; if the first check already fails, stage
			// stays 0.
			while(stage<38)
			{
				if(PxSave.instance.coin<MjConfig.PointValue(stage+1)*50) break;
				stage++;
			}
			MainHall.extraStage = stage;
			MainHall.eStageDiff = 19;
            MainHall.xUp = string.Empty;
            MainHall.cUp = string.Empty;

			OpenPanelButton.Open(null);
            instance.SetActive(false);
			MjGameControl.instance.StartGame();
		}
	}
	
	void OnMissionLoaded(string error, string message)
	{
	}

	void OnTapjoyClosed()
	{
		mailRetry = 0;
		OfferwallButton.PreloadTapjoy();
		// Polls mail 6 seconds after the offerwall closes, then every 8 seconds until unread mail
		// appears.
		Invoke("mailrefresh", 6.0f);
	}
	
	void mailrefresh()
	{
		GameServer.getMail(OnMailRefreshed);
	}
	
	void OnMailRefreshed(string error, string message)
	{
		if(error!=null) return;
		if(GameServer.Mail.Length>0)
		{
			for(int i=0;i<GameServer.Mail.Length;i++)
			{
				if(GameServer.Mail[i].isRead==false)
				{
					TextEffect.Notice(TextLocalization.Language.text("tapjoyReward"));
					return;
				}
			}
		}
		// Reaching 11 ends polling, so there are at most 11 polls: the first plus 10 retries.
		mailRetry++;
		if(mailRetry<=10) Invoke("mailrefresh", 8.0f);
	}

	public void UpdateLocalNotifications()
	{
		// If cancelling throws, the two stored notification keys are deleted from PlayerPrefs
		// instead.
		try {
			SA_Singleton<UM_NotificationController>.Instance.CancelAllLocalNotifications();
		} catch {
			if(PlayerPrefs.HasKey("AndroidNotificationManagerKey")) {
				PlayerPrefs.DeleteKey("AndroidNotificationManagerKey");
			}
			if(PlayerPrefs.HasKey("AndroidNotificationManagerKey_ID")) {
				PlayerPrefs.DeleteKey("AndroidNotificationManagerKey_ID");
			}
		}

        try {
        // Delay is 6 hours (21600 s) minus the time since the first build's cooldown value,
        // clamped to 6 hours above and set to 30 minutes (1800 s) at or below zero; e.g. 2 hours
        // elapsed gives 14400 s. Any exception skips scheduling.
        double totalSec = 21600.0 - (GameServer.ServerTime - GameServer.BuildList[0].cooldown).TotalSeconds;
        if(totalSec>21600.0) totalSec=21600.0;
        else if(totalSec<=0.0) totalSec = 1800.0;

        SA_Singleton<UM_NotificationController>.Instance.ScheduleLocalNotification(TextLocalization.Language.text("gameName"), TextLocalization.Language.text("comeBack"), (int)totalSec);
        } catch {}
	}

	private System.DateTime suspendTime;
	bool restartInit = false;
	void OnApplicationFocus(bool pauseStatus)
	{
		// Unity passes true on gaining focus; after inversion true means losing it.
		pauseStatus = !pauseStatus;
		
		if(pauseStatus)
		{
		// restartInit keeps a focus gain that comes before any loss from comparing against an
		// unset time.
		restartInit = true;
		suspendTime = System.DateTime.Now;
		}
		else if(restartInit)
		{
			// More than 15 minutes away triggers a full restart.
			double minutes = (System.DateTime.Now - suspendTime).TotalMinutes;
		if(minutes>15) Restart();
		}
	}

	public void Logout()
	{
		// Accounts with a Google or Facebook ID longer than one character get a different
		// confirmation text.
		if(GameServer.playerInfo.googleID.Length>1 || GameServer.playerInfo.fbID.Length>1)
		{
			ConfirmationWindow.Create(TextLocalization.Language.text("confirmLogout"), OnConfirmLogout);
		}
		else
		{
			ConfirmationWindow.Create(TextLocalization.Language.text("confirmLogout2"), OnConfirmLogout);
		}
	}

	void OnConfirmLogout(bool confirm)
	{
		if(confirm)
		{
			// Without the "log" key, the login screen offers new-account options on the next
			// start.
			if(PlayerPrefs.HasKey("log")) PlayerPrefs.DeleteKey("log");
			Restart();
		}
	}

	void Restart()
	{
		TextEffect.Release();
		PxSave.Reset();
		// Loads scene index 1 after clearing text effects and resetting the save.
		Application.LoadLevel(1);
	}

	public static void inLobby(bool enable)
	{
		// Relies on the static instance, so the HUD's Awake must already have run.
		for(int i=0;i<instance.LobbyContents.Length;i++)
		{
			instance.LobbyContents[i].SetActive(enable);
		}
	}
}
