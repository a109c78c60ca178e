/*
 * Plays the horse-race round through UI clicks after a guest login, checking stakes, payouts, the
 * server's stored stats, auto-betting, ad requests, the results history, chip tiers unlocked by
 * level and the help and info pages. Every test starts with Open, which builds the scene and opens
 * the first track, and then moves the round forward with RaceScene.RunRace and RunBackToBetting.
 * Coins reads the player's record on the game server, so each payout can be checked against both
 * PxSave and the server. Press fails, naming the object, when a click cannot reach it.
 */
using System.Collections.Generic;
using System.Linq;
using ChartboostSDK;
using TelroTro;
using UnityEngine;
using Xunit;
using ZallaDexLogin;

/// <summary>The horse-race round in the scene RaceScene builds, after a guest login.</summary>
public class RaceTests : World
{
	static NewBet Bets { get { return NewBet.instance; } }
	static State Round { get { return State.instance; } }
	static OnClickBetButton Chips { get { return OnClickBetButton.instance; } }

	static void Press(GameObject go) { Assert.True(UICamera.Click(go), go.name + " can't be reached"); }

	/// <summary>The guest in the lobby picks the race, then a track: betting opens and the order is dealt.</summary>
	static void Open()
	{
		RaceScene.Login();
		RaceScene.Build();
		Press(RaceScene.chooseTrack);
		Press(RaceScene.trackButtons[0]);
		Player.Frame(2);
	}

	static int Coins() { return GameServer.world.Find(PxSave.instance.playerID).stats["coin"]; }

	[Fact]
	public void ABetOnTheWinnerIsPaidItsOddsAndTheRoundReturnsToBetting()
	{
		Open();
		// Horse numbers start at 1, so the odds index is one lower: if the winner is horse 3, its
		// odds are _betOdds[2].
		int coins = PxSave.instance.coin, winner = NewBet.pnumNo1;
		float odds = NewBet._betOdds[winner - 1];
		Press(Chips.Bet100_Collider);
		Press(RaceScene.Cell(winner));
		Assert.Equal("100", Bets.allbet_money_lable.text);
		// The stake leaves the shown coin count as soon as it is placed.
		Assert.Equal((coins - 100).ToString(), Acc_PlayInfo.instance.coinvalue.text);

		Assert.True(RaceScene.RunRace());
		Assert.Same(PlayerNumClass.instance.playclub[winner - 1], PlayerNumClass.instance.horseNo1);
		Assert.Equal(winner.ToString(), Round.oneNumber.text);
		Assert.Equal(odds.ToString("0.0"), Round.oneOdds.text);
		Assert.Equal((100 * odds).ToString("0"), Round.oneWin.text);
		// The net gain is truncated: with odds of 2.5, a 100 stake adds 150 coins.
		int paid = coins + (int)(100 * odds - 100);
		Assert.Equal(paid, (int)PxSave.instance.coin);
		Assert.Equal(paid, Coins());
		Assert.Equal(paid.ToString(), PxHUD.instance.m_CoinValue.text);

		Assert.True(RaceScene.RunBackToBetting());
		Player.Frame(2);
		// The round's report is recorded as one battle on the server.
		Assert.Single(GameServer.world.battles);
		Assert.Equal(1, (int)PxSave.instance.win);
		Assert.Equal(1, GameServer.world.Find(PxSave.instance.playerID).Stat("win"));
		Assert.Equal(string.Empty, Bets.allbet_money_lable.text);
		Assert.Equal("Auto_1", Round.betUIsecondTens.spriteName);
		Assert.False(Round.gamePlayUI.activeSelf);

		Press(RaceScene.Cell(NewBet.pnumNo8));            // a round that pays nothing adds no win
		Assert.True(RaceScene.RunRace() && RaceScene.RunBackToBetting());
		Player.Frame(2);
		Assert.Equal(2, GameServer.world.battles.Count);
		Assert.Equal(1, (int)PxSave.instance.win);
		Assert.Equal(1, GameServer.world.Find(PxSave.instance.playerID).Stat("win"));

		Press(RaceScene.backButton);
		Assert.True(RaceScene.trackLobby.activeSelf);
		Assert.False(RaceScene.betUI.activeSelf);
		NoErrors();
	}

	[Fact]
	public void AReportTheServerRefusesAddsNoWin()
	{
		Open();
		Press(Chips.Bet100_Collider);
		Press(RaceScene.Cell(NewBet.pnumNo1));
		Assert.True(RaceScene.RunRace());
		GameServer.Release();                         // the session is gone when the report goes out
		Assert.True(RaceScene.RunBackToBetting());
		Player.Frame(2);
		// A refused report leaves no battle and no win.
		Assert.Empty(GameServer.world.battles);
		Assert.Equal(0, (int)PxSave.instance.win);
		NoErrors();
	}

	[Fact]
	public void TracksAndChipTiersOpenByLevel()
	{
		Open();
		// On a fresh level-1 player, the 5 chip and the first table are active.
		Assert.True(Chips.bet5 && Chips.TableS01.activeSelf);
		Press(Chips.bet_R_01);                        // tier 2 above level 1: back to tier 1
		Assert.True(Chips.bet5 && !Chips.bet100_02 && Chips.TableS01.activeSelf && !Chips.TableS02.activeSelf);
		Press(Chips.Bet50_Collider);
		Assert.True(Chips.bet50 && !Chips.bet5);
		Press(RaceScene.backButton);
		Press(RaceScene.trackButtons[1]);
		Assert.False(RaceScene.betUI.activeSelf);

		// The level comes with the server's answer, so the test button's next press reads it.
		SetAiviteScene tracks = SetAiviteScene.instance;
		Press(RaceScene.levelButtons[0]);
		Player.Frame(2);
		Assert.False(tracks.Lv2onLock);
		Press(RaceScene.levelButtons[0]);
		Player.Frame(2);
		// A level of 10 unlocks the second track but not the third.
		Assert.Equal(10, (int)PxSave.instance.level);
		Assert.True(tracks.Lv2onLock && !tracks.Lv3onLock && !tracks.lock02.activeSelf && tracks.lock03.activeSelf);
		Press(RaceScene.trackButtons[1]);
		Assert.True(RaceScene.betUI.activeSelf && Chips.bet100_02 && Chips.TableS02.activeSelf && !Chips.TableS01.activeSelf);
		Assert.Equal("高級馬場", Chips.betChange.text);
		Assert.Equal(new[] { "一般馬場", "高級馬場" }, Chips.listBetChange.items);
		Press(Chips.bet_R_02);                        // tier 3 needs level 20: back to tier 1
		Assert.True(Chips.bet5 && Chips.TableS01.activeSelf);

		Press(RaceScene.backButton);
		// Pressing the second button twice and then the third button raises the level far enough
		// to unlock tracks 3 and 4.
		Press(RaceScene.levelButtons[1]);
		Player.Frame(2);
		Press(RaceScene.levelButtons[1]);
		Player.Frame(2);
		Press(RaceScene.levelButtons[2]);
		Player.Frame(2);
		Assert.True(tracks.Lv3onLock && tracks.Lv4onLock && !tracks.lock04.activeSelf);
		Press(RaceScene.trackButtons[3]);
		Assert.True(Chips.bet2000_04 && Chips.TableS04.activeSelf);
		// Unlocking four tracks lists all four names.
		Assert.Equal(4, Chips.listBetChange.items.Count);
		Player.Frame(1);
		Assert.True(Round.P3_Scene_04 && !Round.P3_Scene_01);
		NoErrors();
	}

	[Fact]
	public void BetsStopAtTheCoinsAndAPairIsPaidItsOdds()
	{
		Open();
		// The pair's cell comes from the first and second finishers; its odds sit at that cell
		// index.
		int first = NewBet.pnumNo1, second = NewBet.pnumNo2, cell = NewBet.MapUse[first][second];
		float odds = NewBet._betOdds[cell];
		Press(Chips.Bet500_Collider);
		// Twenty-one 500 chips would cost 10500, but stakes stop at the 10000 coins. A press in
		// reversed order still lands on the same pair cell.
		for (int i = 0; i < 21; i++) Press(RaceScene.Cell(second, first));
		Press(Chips.Bet5_Collider);
		// No coins remain, so this 5 chip adds nothing to the single cell.
		Press(RaceScene.Cell(first));
		Assert.Equal("10000", Bets.bet_lable[cell].text);
		Assert.Equal(string.Empty, Bets.bet_lable[first - 1].text);
		Assert.Equal("10000", Bets.allbet_money_lable.text);
		Assert.Equal("0", Acc_PlayInfo.instance.coinvalue.text);
		Assert.Equal((10000 * odds).ToString("0"), Bets.allwin_lable.text);

		// Waits, for up to 700 frames, until the bet total has gone to the server and the race has
		// started.
		Assert.True(Player.RunUntil(() => NewBet.toGameServerBetTotalSum > 0 && PlayerNumClass.instance.go, 700));
		Player.Frame(2);
		Assert.Equal(10000 + (int)(10000 * odds - 10000), Coins());
		Assert.Equal(Coins(), (int)PxSave.instance.coin);
		Round.winshowthis(true);
		Assert.Equal(first + "_" + second, Round.twoNumber.text);
		Assert.Equal("10000", Round.twoBet.text);
		// There was no single bet, so the single win is 0 and the total comes from the pair alone.
		Assert.Equal("0", Round.oneWin.text);
		Assert.Equal(Bets.allwin_lable.text, Round.totalWin.text);
		NoErrors();
	}

	[Fact]
	public void AutoBetRepeatsTheBetsAndTurnsOffWhenCoinsRunShort()
	{
		Open();
		// The horse dealt to finish last, so every bet on it loses.
		int loser = NewBet.pnumNo8;
		Press(Chips.Bet100_Collider);
		Press(RaceScene.Cell(loser));
		Press(AutoBetButton.instance.autoBetbutton);
		Assert.True(Round.autoBet && AutoBetButton.instance.autoClose.activeSelf);
		Assert.True(RaceScene.RunRace() && RaceScene.RunBackToBetting());
		// Starting from 10000, the lost 100 leaves 9900; auto-bet places 100 again at once, so
		// 9800 is shown.
		Assert.Equal(9900, (int)PxSave.instance.coin);
		Assert.Equal("100", Bets.bet_lable[loser - 1].text);
		Assert.Equal("100", Bets.allbet_money_lable.text);
		Assert.Equal("9800", Acc_PlayInfo.instance.coinvalue.text);

		// Nearly everything on this round's last horse: what comes back can't cover the bets again.
		Press(Chips.Bet500_Collider);
		// Nineteen 500 chips plus the 100 already placed make 9600.
		for (int i = 0; i < 19; i++) Press(RaceScene.Cell(NewBet.pnumNo8));
		Assert.Equal("9600", Bets.allbet_money_lable.text);
		Assert.True(RaceScene.RunRace() && RaceScene.RunBackToBetting());
		// 9900 − 9600 = 300 is left, which can't cover 9600 again, so auto-bet switches off and
		// the stakes clear.
		Assert.True(PxSave.instance.coin < 9600);
		Assert.False(Round.autoBet);
		Assert.True(AutoBetButton.instance.autoPic.activeSelf && !AutoBetButton.instance.autoClose.activeSelf);
		Assert.Equal(string.Empty, Bets.allbet_money_lable.text);
		Assert.All(Bets.bet_int, b => Assert.Equal(0, b));
		NoErrors();
	}

	static int AdsShown()
	{
		// Totals the interstitial requests made to the three ad networks.
		return UM_AdManager.requests.Count(r => r == "StartInterstitialAd") + AppLovin.requests.Count(r => r == "ShowInterstitial")
			+ Chartboost.requests.Count(r => r.StartsWith("showInterstitial"));
	}

	[Fact]
	public void AnAdIsAskedForPastThreeRoundsAndTwoMinutes()
	{
		Open();
		// Starting the count at 2 makes the loop's runs rounds 3 to 6.
		PlayerPrefs.SetInt("playCount", 2);
		AdsController.cooldownTimer = Time.time - 120;   // as init leaves it (init runs once a process)
		var shown = new List<int>();
		for (int round = 3; round <= 6; round++)
		{
			// Before round 6, two minutes pass so the cooldown runs out again.
			if (round == 6) Player.RunSeconds(120);
			Round.StartCoroutine("GExample");             // the count after a race
			Player.RunSeconds(Round.countTime + 0.5f);
			Round.StopAllCoroutines();                    // no new race
			shown.Add(AdsShown());
		}
		// The counts are cumulative: no ad after round 3, one after round 4, none in round 5
		// because it is still within two minutes, and a second after round 6.
		Assert.Equal(new[] { 0, 1, 1, 2 }, shown);
		Assert.Equal(6, PlayerPrefs.GetInt("playCount"));
		Player.Frame(2);
		// Each of the four counts reports a battle.
		Assert.Equal(4, GameServer.world.battles.Count);
		NoErrors();
	}

	[Fact]
	public void ResultsKeepTenRoundsAndTheFirstPlacesFinishedFirst()
	{
		Open();
		var pairs = new List<string>();
		var firsts = new List<int>();
		// Eleven rounds are played, one more than the history holds, so the first pair is dropped.
		for (int round = 0; round < 11; round++)
		{
			Bets.setOdds();
			Bets.washNum();
			Bets.GiveNum();
			// Each round redeals the odds, and every one must fall between 1.2 and 8.2.
			for (int i = 0; i < 8; i++) Assert.InRange(NewBet._betOdds[i], 1.2f, 8.2f);
			Round.winshowthis(true);
			pairs.Add(NewBet.pnumNo1 + "_" + NewBet.pnumNo2);
			firsts.Add(NewBet.pnumNo1);
		}
		Assert.Equal(pairs.Skip(1), Round.SceneWinNumberInfo.Select(l => l.text));
		// Only the last five first places are kept: 11 − 6 = 5.
		Assert.Equal(string.Join(",", firsts.Skip(6)), Bets.oneall);
		Assert.StartsWith(NewBet.pnumNo1 + "," + NewBet.pnumNo2 + "," + NewBet.pnumNo3 + ",", Bets.rankNumHorse.text);
		NoErrors();
	}

	[Fact]
	public void TrackInfoPagesFollowTheArrowsBothWays()
	{
		Open();
		Press(RaceScene.backButton);
		PxHrInfo info = RaceScene.trackLobby.GetComponentInChildren<PxHrInfo>();
		// Page trace: 0 → 1 → 2 → 1 → 0 → 0 (clamped) → 1.
		foreach (GameObject b in new[] { info.rbutton, info.rbutton, info.lbutton, info.lbutton, info.lbutton, info.rbutton }) Press(b);
		Assert.Equal(new[] { false, true, false, false }, info.LvScene.Select(p => p.activeSelf));   // left on the first page stays there
		NoErrors();
	}

	[Fact]
	public void HelpPagesHoldTheBetsUntilEitherBackButton()
	{
		Open();
		HelpFile help = HelpFile.instance;
		Press(help.helpfile01_help);
		// While a help page is open, the bet cells can't be clicked.
		Assert.False(UICamera.Click(Bets.bet[0]));
		Press(help._gobackPosition2);
		Assert.Equal(Vector3.zero, help.titlee_CaptionBG.transform.localPosition);
		Press(help.helpfile03_win);
		Assert.True(help.win_panel.activeSelf);
		Press(help._gobackPosition);
		// The second back button hides itself, after which a 5 chip lands on cell 0.
		Assert.False(help._gobackPosition.activeSelf);
		Press(Chips.Bet5_Collider);
		Press(Bets.bet[0]);
		Assert.Equal("5", Bets.bet_lable[0].text);
		NoErrors();
	}
}
