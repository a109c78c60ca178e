/*
 * Runs the repeating round cycle of a race betting screen and fills its result panels. BExample
 * counts down the betting time and calls next_GamePlay, which swaps the bet UI for the race view,
 * reports the bet total and starts Last, a READY, 3, 2, 1, 0 countdown that starts the run.
 * GExample is a second countdown that at zero copies the coin balance, sends the round report to
 * the game server, may show an ad and calls goback_BetUI, which restores the bet UI and starts
 * BExample again. winshowthis writes the payout labels and keeps recent rounds in parallel lists
 * shown in ten label rows.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Xml.Serialization;
using DarkTonic.MasterAudio;
using SimpleJSON;
using ZallaDexLogin;
using TelroTro;


public class State:MonoBehaviour
{

	public UILabel oneNumber;
	public UILabel oneOdds;
	public UILabel oneBet;
	public UILabel oneWin;
	public UILabel twoNumber;
	public UILabel twoOdds;
	public UILabel twoBet;
	public UILabel twoWin;
	public UILabel totalWin;
	public GameObject betUI;
	public bool restartBetUI;
	public GameObject gamePlayUI;
	public GameObject gamePlayModel;
	public bool restartGamePlay;
	public GameObject gameplayNumberUI;

	public GameObject mainLobby;

	public bool goBackLobby;
	/// <summary>
	/// Starting second count for BExample; a negative value skips its loop, so next_GamePlay is
	/// then never called from it.
	/// </summary>
	public int betUIcountTime;

	/// <summary>
	/// Digit sprites for the betting countdown, each set to Auto_ plus one digit; 25 seconds shows
	/// Auto_2 and Auto_5.
	/// </summary>
	public UISprite betUIsecondTens;
	public UISprite betUIsecondDigis;

	/// <summary>
	/// Starting second count for GExample, shown on secondTens and secondDigis.
	/// </summary>
	public int countTime;
	public UISprite secondTens;
	public UISprite secondDigis;
	/// <summary>
	/// Read by goback_BetUI: true calls NewBet.instance.autoOK for the next round, false clears the
	/// score and the billing labels; Awake resets it to false.
	/// </summary>
	public bool autoBet;
	/// <summary>
	/// Set by Last on each step from 4 down to 0; 4 is shown as READY and the rest as digits.
	/// </summary>
	public int countNumber;
	public UILabel timecountDown;
	public UILabel nowtime;
	public GameObject gamePlayControl;
	public GameObject infopanel;


	/// <summary>
	/// Set in Awake, so it points at the State whose Awake ran last.
	/// </summary>
	static public State instance = null;
	/// <summary>
	/// Every entry must be assigned while HorseInFo.instance exists, because Update reads
	/// activeSelf on each entry it reaches.
	/// </summary>
	public GameObject[] rRoate = new GameObject[4];

	/// <summary>
	/// History rows written by winshowthis at indexes 0 to 9; the history lists reach at most ten
	/// entries while these rows are filled.
	/// </summary>
	public UILabel[] setWinInfo = new UILabel[10];
	public UILabel[] SceneWinNumberInfo = new UILabel[10];
	public UILabel[] SceneWinTimeInfo = new UILabel[10];
	public UILabel[] oneWinInfo = new UILabel[10];
	public UILabel[] twoWinInfo = new UILabel[10];
	public UILabel[] twoNumberInfo = new UILabel[10];
	public UILabel s1_horseOne;
	public UILabel s1_horseTwo;
	public UILabel s1_horseThree;
	public UILabel s1_horseFour;
	public UILabel s1_horseFive;
	public UILabel s1_horseSix;
	public UILabel s1_horseSeven;
	public UILabel s1_horseEight;
	public UILabel s2_horseOne;
	public UILabel s2_horseTwo;
	public UILabel s2_horseThree;
	public UILabel s2_horseFour;
	public UILabel s2_horseFive;
	public UILabel s2_horseSix;
	public UILabel s2_horseSeven;
	public UILabel s2_horseEight;
	public UILabel s3_horseOne;
	public UILabel s3_horseTwo;
	public UILabel s3_horseThree;
	public UILabel s3_horseFour;
	public UILabel s3_horseFive;
	public UILabel s3_horseSix;
	public UILabel s3_horseSeven;
	public UILabel s3_horseEight;
	public UILabel s4_horseOne;
	public UILabel s4_horseTwo;
	public UILabel s4_horseThree;
	public UILabel s4_horseFour;
	public UILabel s4_horseFive;
	public UILabel s4_horseSix;
	public UILabel s4_horseSeven;
	public UILabel s4_horseEight;
	/// <summary>
	/// Race scenes picked in next_GamePlay by the P3_Scene flags below.
	/// </summary>
	public GameObject P3_Scene01;
	public GameObject P3_Scene02;
	public GameObject P3_Scene03;
	public GameObject P3_Scene04;
	/// <summary>
	/// When several flags are true, next_GamePlay checks them in order 01 to 04 and the last true
	/// one wins; with 01 and 03 set, only scene 03 ends up active.
	/// </summary>
	public bool P3_Scene_01;
	public bool P3_Scene_02;
	public bool P3_Scene_03;
	public bool P3_Scene_04;
	/// <summary>
	/// Parallel history lists: the same index in each holds one round's total win, number pair,
	/// time and two odds texts.
	/// </summary>
	public ArrayList SceneWinScoreOne;
	public ArrayList SceneWinNumber;
	public ArrayList SceneWinTime ;
	public ArrayList ramberOneWin;
	public ArrayList ramberTwoWin;
	/// <summary>
	/// Built by BeforeReportBattle and read again in OnBattleReport, which takes the win value from
	/// it.
	/// </summary>
	JSONClass result;

	void Awake ()
	{
		// Other code here reaches this component through instance, so it is set before anything
		// else in Awake.
		instance = this;
		autoBet = false;
		// Overwrites any Inspector value; GameObject.Find returns null when no active object has
		// that name.
		gamePlayControl = GameObject.Find ("PlayCollenter");
		SceneWinScoreOne = new ArrayList ();
		SceneWinNumber = new ArrayList ();
		SceneWinTime = new ArrayList ();
		ramberOneWin = new ArrayList ();
		ramberTwoWin = new ArrayList ();
		// Keeps the device screen from dimming or sleeping while the game runs.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}

	// Use this for initialization
	void Start ()
	{

	}
	// Update is called once per frame
	void Update ()
	{
		// The loop stops at the first active rRoate entry, so any active entry sets xx; a hidden
		// infopanel then forces it false.
		if (HorseInFo.instance != null) {
			for (int i = 0; i < rRoate.Length; i++) {
				if (rRoate [i].activeSelf) {
					HorseInFo.instance.xx = true;
					break;
				} else {
					HorseInFo.instance.xx = false;
				}
			}
			if (!infopanel.activeSelf) {
				HorseInFo.instance.xx = false;
			}

		}



	}

	/// <summary>
	/// Static, so one flag covers every State; GExample sets it while it counts so an overlapping
	/// start skips its own loop.
	/// </summary>
	private static bool running = false;

	/// <summary>
	/// Counts down once a second; at 10 it plays the countdown sound, at 1 the stop sound, and at 0
	/// it calls next_GamePlay and ends without a further wait.
	/// </summary>
	public IEnumerator BExample ()
	{		
		MasterAudio.PlaySoundAndForget ("00_StartNewn");
		MasterAudio.ChangePlaylistByName ("PxHrMain");
		
		int sec = betUIcountTime;
		while (sec > -1) {
			// Integer division and remainder split the second count into digits, e.g. 10 gives
			// tens 1 and ones 0.
			int betUIsecTens = sec / 10;
			if (betUIsecTens >= 0) {
				betUIsecondTens.spriteName = "Auto_" + betUIsecTens;
				betUIsecondTens.enabled = true;
			} else {
				betUIsecondTens.spriteName = "Auto_0";
			}
			
			int betUIsecOnes = sec % 10;
			betUIsecondDigis.spriteName = "Auto_" + betUIsecOnes;
			
			if (sec == 10) {				
				MasterAudio.PlaySoundAndForget ("01_CountDownn");
			}
			if (sec == 1) {
				MasterAudio.PlaySoundAndForget ("TimeStop");
			}
			
			
			
			if (sec == 0) {
				next_GamePlay ();
				break;
			}

			yield return new WaitForSeconds (1);
			sec--;
		}
	}

	/// <summary>
	/// Switches from betting to the race: race playlist, race UI and model on, bet UI off, effects
	/// on, one scene chosen, then the bet total stat and start speeds before the Last countdown.
	/// </summary>
	public void next_GamePlay ()
	{
		MasterAudio.ChangePlaylistByName ("PxHrGame");
		gamePlayUI.SetActive (true);
		gamePlayModel.SetActive (true);
		betUI.SetActive (false);
		closeplayFX.instance.openActiveFX ();
		if (P3_Scene_01 == true) {
			P3_Scene01.SetActive (true);
			P3_Scene02.SetActive (false);
			P3_Scene03.SetActive (false);
			P3_Scene04.SetActive (false);
		}
		if (P3_Scene_02 == true) {
			P3_Scene02.SetActive (true);
			P3_Scene01.SetActive (false);
			P3_Scene03.SetActive (false);
			P3_Scene04.SetActive (false);
		}
		if (P3_Scene_03 == true) {
			P3_Scene03.SetActive (true);
			P3_Scene02.SetActive (false);		
			P3_Scene01.SetActive (false);
			P3_Scene04.SetActive (false);
		}
		if (P3_Scene_04 == true) {
			P3_Scene04.SetActive (true);
			P3_Scene02.SetActive (false);
			P3_Scene03.SetActive (false);
			P3_Scene01.SetActive (false);
		}
		
		// Sends the round's bet total to the game server under the BetTotal stat name with a set
		// action.
		GameServer.statsEasyQuery (new StatsQuery (StatsAction.set, "BetTotal", NewBet.toGameServerBetTotalSum), NewBet.instance.BetUiTotal);
		PlayerNumClass.instance.randStartSpeed ();
		PlayerNumClass.instance._GameCamera.SetActive (true);
		// Puts the race camera at a fixed start pose each round, so a camera moved during the
		// previous race starts from the same place.
		PlayerNumClass.instance._GameCamera.transform.position = new Vector3(-1.5f, 10.8f, -14.54f);
		// Started by name, so renaming Last breaks this call only at run time.
		StartCoroutine ("Last");
	}

	/// <summary>
	/// Five one-second steps show READY, 3, 2, 1 and 0; the number panel appears at 3 and the run,
	/// gun sound and win-coin update start after 0.
	/// </summary>
	public IEnumerator Last ()
	{
		countNumber = 4;
		nowtime.enabled = true;
		nowtime.text = "比賽即將開始!!";
		timecountDown.enabled = true;
		
		// The wait comes before each label change, so READY appears one second after the message
		// and 0 after five.
		for (int i = countNumber; i >= 0; i--) {
			
			yield return new WaitForSeconds (1);
			countNumber = i;
			if (countNumber == 4) {
				timecountDown.text = "READY";
			} else {
				timecountDown.text = countNumber.ToString ();
			}
			// The text was set to 3 in the same step, so this check only passes at step 3.
			if (countNumber == 3 && timecountDown.text == "3") {
				gameplayNumberUI.SetActive (true);
			}
			
		}
		// The loop ends with i at 0, so countNumber is 0 here and this block runs each time the
		// loop completes.
		if (countNumber == 0) {
			PlayerNumClass.instance.starrunfun ();
			MasterAudio.PlaySoundAndForget ("gunSound");
			MasterAudio.PlaySoundAndForget ("02_StartNown");
			NewBet.instance.updateWinCoin ();
			nowtime.text = "比賽開始";
			timecountDown.text = string.Empty;
			gameplayNumberUI.SetActive (false);
		}
		
		// The block above empties the countdown text, so the labels are cleared and the countdown
		// label hidden right after the start.
		if (timecountDown.text == string.Empty) {
			nowtime.text = string.Empty;
			timecountDown.text = string.Empty;
			timecountDown.enabled = false;
		}
	}

	/// <summary>
	/// Counts the post-race time down once a second on secondTens and secondDigis; at 0 it closes
	/// the round and returns to betting, then clears running.
	/// </summary>
	public IEnumerator GExample ()
	{
		int sec = countTime;
		// A GExample started while another one counts gets sec -1 and skips the loop.
		if (running) {
			sec = -1;  
		} else {
			sec = countTime; 
		}
		running = true;
		while (sec > -1) {
			int secTens = sec / 10;
			// Only a tens digit above 0 enables the tens sprite; for 0 to 9 the sprite name
			// becomes Auto_0 and its enabled state is left as it was.
			if (secTens > 0) {
				secondTens.spriteName = "Auto_" + secTens;
				secondTens.enabled = true;
			} else {
				secondTens.spriteName = "Auto_0";
			}

			int secOnes = sec % 10;
			secondDigis.spriteName = "Auto_" + secOnes;


			if (sec == 0) {
				Debug.Log ("PxSave.instance.coin ========================= " + PxSave.instance.coin);
				// Both temporary coin values start the next round from the saved balance,
				// truncated to an int.
				NewBet.instance.tempCoin = (int)PxSave.instance.coin;
				NewBet.instance.tempCoinAfterBet = NewBet.instance.tempCoin;
				BeforeReportBattle ();
				// Counts rounds in PlayerPrefs: with no stored key the count becomes 1, a stored 3
				// becomes 4.
				int playCount = 1;    
				if (PlayerPrefs.HasKey ("playCount")) {        
					playCount = PlayerPrefs.GetInt ("playCount") + 1;    
				}    
				PlayerPrefs.SetInt ("playCount", playCount);    
				// An ad needs at least 120 seconds since cooldownTimer was last set and a count
				// above 3, so from the fourth stored round on; showing one resets the timer.
				if (Time.time - AdsController.cooldownTimer >= 120f && playCount > 3) {
					AdsController.SyviRixShowADS (false, false, false);
					AdsController.cooldownTimer = Time.time;
				}
				PlayerNumClass.instance.CameraFinal.SetActive (false);
				goback_BetUI ();
				break;
			}
			yield return new WaitForSeconds (1);
			sec--;
		}
		running = false;
	}

	/// <summary>
	/// Restores the betting screen: new odds and numbers from NewBet, either an automatic bet or
	/// cleared labels, race view hidden, every playNum entry re-enabled, then BExample restarts the
	/// cycle.
	/// </summary>
	public void goback_BetUI ()
	{
		betUI.SetActive (true);

		NewBet.instance.setOdds ();
		NewBet.instance.washNum ();
		NewBet.instance.GiveNum ();
		if (autoBet) {
			NewBet.instance.autoOK ();
		} else {
			NewBet.instance.clearScore ();
			clearBillingText ();
		}
		gamePlayModel.SetActive (false);
		gamePlayUI.SetActive (false);
		
		// Hides the awards panel and re-enables each playNum object for the next race.
		PlayerNumClass.instance.awardsResultsPanpal.SetActive (false);
		for (int i = 0; i < PlayerNumClass.instance.playNum.Length; i++) {
			PlayerNumClass.instance.playNum [i].SetActive (true);
		}
		if (betUI.activeSelf) {
			// Started by name, so renaming BExample breaks this call only at run time.
			StartCoroutine ("BExample");
			
		}
	}

	/// <summary>
	/// Builds the round report and sends it with OnBattleReport as the callback; each stat entry
	/// carries updateSetting, dataValue and the number type, with inc true except
	/// betCoinTotalOneTime, which has cmp false.
	/// </summary>
	private void BeforeReportBattle ()
	{
		// A round with no winnings is only logged; the report is still sent.
		if (NewBet.instance.oddsMoneySum == 0) {
			Debug.Log ("沒有下注");
		}
		result = new JSONClass ();
		result ["HR"].AsBool = true;
		result ["xp"] = "10";
		float rCoinWinNow = NewBet.instance.oddsMoneyWin;
		result ["coin"] = "0";
		JSONClass temp = new JSONClass ();  
		temp ["updateSetting"].AsBool = true;    
		temp ["dataValue"].AsInt = 2;    
		temp ["dataType"] = "number";    
		temp ["inc"] = "true";
		result ["betTimesOfPlayerWin"] = temp;
		
		temp = new JSONClass ();    
		temp ["updateSetting"].AsBool = true;    
		temp ["dataValue"].AsInt = 200;    
		temp ["dataType"] = "number";    
		temp ["inc"] = "true";    
		result ["betCoinTotalOneDay"] = temp;    
		
		temp = new JSONClass ();    
		temp ["updateSetting"].AsBool = true;    
		temp ["dataValue"].AsInt = 1;    
		temp ["dataType"] = "number";    
		temp ["cmp"] = "false";
		result ["betCoinTotalOneTime"] = temp;
		
		temp = new JSONClass ();  
		temp ["updateSetting"].AsBool = true;    
		// The float win is truncated to an int, e.g. 37.8 becomes 37.
		temp ["dataValue"].AsInt = (int)NewBet.instance.oddsMoney01;    
		temp ["dataType"] = "number";    
		temp ["inc"] = "true";    
		result ["ONEWIN"] = temp; 
		
		temp = new JSONClass ();  
		temp ["updateSetting"].AsBool = true;    
		temp ["dataValue"].AsInt = (int)NewBet.instance.oddsMoney02;    
		temp ["dataType"] = "number";    
		temp ["inc"] = "true";    
		result ["TWOWIN"] = temp; 
		
		// The win entry, with value 1, is added only when the round paid more than 0.
		if (NewBet.instance.oddsMoneySum > 0) {
			temp = new JSONClass ();    
			temp ["updateSetting"].AsBool = true;    
			temp ["dataValue"].AsInt = 1;    
			temp ["dataType"] = "number";    
			temp ["inc"] = "true";    
			result ["win"] = temp; 
		}
		
		Debug.Log ("==============Json:" + result.ToString ());
		
		GameServer.reportBattle (result, OnBattleReport);
	}

	/// <summary>
	/// Adds the report's win (1 for a round that paid, else none) to the stored win count, once the server took the report.
	/// </summary>
	private void OnBattleReport (string error, JSONClass message)
	{
		float rCoinWinBilled = NewBet.instance.tempCoinAfterBet;
		
		if (error == null) {
			// Adds the reported win value to the saved count, then mirrors the new count into
			// GameServer.playerStats.
			PxSave.instance.win = (GameSecurity.safeInt)((int)PxSave.instance.win + result ["win"] ["dataValue"].AsInt);
			GameServer.playerStats ["win"].AsInt = (int)PxSave.instance.win;
		}
		
		// Runs whether or not the report returned an error; OnDailyUpdated ignores its result.
		GameServer.dailyDoneQuery (OnDailyUpdated);
	}

	private void OnDailyUpdated (string error, string message)
	{
		
	}

	/// <summary>
	/// Does nothing when billing is false; otherwise fills the payout labels from NewBet and
	/// appends the round to the history.
	/// </summary>
	public void winshowthis (bool billing)
	{
		if (billing) {
			NewBet.instance.sumwin ();
			oneNumber.text = NewBet.pnumNo1.ToString ();
			// Joins both numbers with an underscore, e.g. 3 and 7 give 3_7.
			twoNumber.text = NewBet.pnumNo1.ToString () + "_" + NewBet.pnumNo2.ToString ();
			// Odds show one decimal, e.g. 3.14 as 3.1; the win labels below are rounded to whole
			// numbers.
			oneOdds.text = NewBet.instance.oddsOne.ToString ("0.0");
			twoOdds.text = NewBet.instance.oddsTwo.ToString ("0.0");
			oneBet.text = NewBet.instance.mm.ToString ();
			twoBet.text = NewBet.instance.nn.ToString ();
			oneWin.text = NewBet.instance.oddsMoney01.ToString ("0");
			twoWin.text = NewBet.instance.oddsMoney02.ToString ("0");
			totalWin.text = NewBet.instance.oddsMoneySum.ToString ("0");
			
			string sceneRamberOneWin = oneOdds.text;
			string sceneRambertwoWin = twoOdds.text;
			// The history stores label texts, so each row shows values as formatted above; the two
			// odds texts go into ramberOneWin and ramberTwoWin.
			SceneWinScoreOne.Add (totalWin.text);
			SceneWinNumber.Add (twoNumber.text);
			SceneWinTime.Add (DateTime.Now.ToString ("HH:mm"));
			ramberOneWin.Add (sceneRamberOneWin);
			ramberTwoWin.Add (sceneRambertwoWin);
			
			// Rewrites every row from the lists, oldest at row 0; SceneWinNumberInfo and
			// twoNumberInfo both show the number pair.
			for (int i = 0; i < SceneWinScoreOne.Count; i++) {
				setWinInfo [i].text = SceneWinScoreOne [i].ToString ();
				SceneWinNumberInfo [i].text = SceneWinNumber [i].ToString ();
				SceneWinTimeInfo [i].text = SceneWinTime [i].ToString ();
				twoNumberInfo [i].text = SceneWinNumber [i].ToString ();
				oneWinInfo [i].text = ramberOneWin [i].ToString ();
				twoWinInfo [i].text = ramberTwoWin [i].ToString ();
			}
			
			// Trimming comes after display, so ten rounds are shown and nine kept; the next call
			// appends to ten and shifts each row up by one.
			if (SceneWinScoreOne.Count > 9) {
				SceneWinScoreOne.RemoveAt (0);
				SceneWinNumber.RemoveAt (0);
				SceneWinTime.RemoveAt (0);
				ramberOneWin.RemoveAt (0);
				ramberTwoWin.RemoveAt (0);
			}
		}
	}

	/// <summary>
	/// Blanks the number, odds and bet labels and sets the three win labels to 0.
	/// </summary>
	public void clearBillingText ()
	{
		oneNumber.text = string.Empty;
		twoNumber.text = string.Empty;
		oneOdds.text = string.Empty;
		twoOdds.text = string.Empty;
		oneBet.text = string.Empty;
		twoBet.text = string.Empty;
		
		oneWin.text = "0";
		twoWin.text = "0";
		totalWin.text = "0";
		
	}
}
