/*
 * Builds lobby panels in a booted game, signs into Alice's server record by recovery ID, then
 * opens the panels through OpenPanelButton and checks labels, ticks, tooltips and rewards against
 * GameServer's data. Lobby must run first: it sets the shared `ui` parent that Panel uses, so
 * panel builders are called only inside its build callback, before login. Row wires a collect
 * button to Collect through a collider and a UIButton, so clicks go through the same path as in
 * the game, and UICamera.Click reports false once a row disables that collider. Server state such
 * as stats, dates and the trophy or daily lists is edited directly to set up each case.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using ZallaDexLogin;

/// <summary>The lobby's check-in calendar, daily missions, achievements and titles, on Alice's data.</summary>
public class PanelTests : World
{
	/// <summary>
	/// Read from the server's world on each use, so the tests edit the very record the server
	/// answers from.
	/// </summary>
	static PlayerInfo Alice { get { return GameServer.world.Find("100.200.300"); } }
	/// <summary>
	/// Set by Lobby before its build callback runs, which makes the built panels siblings of the
	/// check-in panel.
	/// </summary>
	static Transform ui;

	/// <summary>Boots, lets build place panels in the lobby, then logs into Alice by her recovery ID.</summary>
	static void Lobby(Action build)
	{
		Boot();
		ui = PxInit.instance.hud.checkinPanel.transform.parent;
		build();
		RecoverPanel.instance.id.value = "100.200.300";
		RecoverPanel.instance.pass.value = "alice1";
		// Logs in by the Recover route, using the ID and password filled in above.
		Login(PxLogin.LoginType.Recover);
		Player.Frame(2);
	}

	static GameObject Panel(string name)
	{
		GameObject p = BootScene.Child(name, ui);
		p.SetActive(false);
		return p;
	}

	/// <summary>A lobby button opening the panel, pressed.</summary>
	static void Open(GameObject panel)
	{
		OpenPanelButton b = new GameObject("open").AddComponent<OpenPanelButton>();
		b.panel = panel;
		Click(b);
		Player.Frame(3);
	}

	/// <summary>
	/// The tick is cleared after filling, so later checks only see ticks that the panel code itself
	/// turned on.
	/// </summary>
	static CheckinButt Reward(CheckinButt b) { Inspector.Fill(b); b.tick.enabled = false; return b; }

	/// <summary>The calendar on the HUD's check-in panel, its 28 day buttons wired.</summary>
	static CheckinTab Calendar()
	{
		CheckinTab tab = PxInit.instance.hud.checkinPanel.AddComponent<CheckinTab>();
		Inspector.Fill(tab);
		foreach(CheckinButt b in tab.buttons) Reward(b);
		return tab;
	}

	/// <summary>A mission row (DailyButt or TrophyButt): its collect button calls Collect through UIButton.</summary>
	static T Row<T>(Transform parent) where T : MonoBehaviour
	{
		T row = BootScene.Part<T>("row", parent);
		// The fields are read by reflection because DailyButt and TrophyButt share no shown base
		// type, only these field names.
		Reward((CheckinButt)typeof(T).GetField("rewardSprite").GetValue(row));
		GameObject button = ((Component)typeof(T).GetField("collectButton").GetValue(row)).gameObject;
		// The collider gates the click. Rows disable it when nothing can be collected, and then
		// UICamera.Click returns false.
		button.AddComponent<Collider>();
		button.AddComponent<UIButton>().onClick.Add(new EventDelegate(row, "Collect"));
		return row;
	}

	static DailyPanel Daily()
	{
		GameObject p = Panel("DailyPanel");
		DailyPanel daily = p.AddComponent<DailyPanel>();
		// The template row. The panel fills it and copies it for further missions.
		daily.button = Row<DailyButt>(p.transform);
		return daily;
	}

	/// <summary>The achievement list: rows under a clipped scroll panel of 450 (five rows of 90).</summary>
	static TrophyPanel Trophies()
	{
		GameObject p = Panel("TrophyPanel");
		TrophyPanel trophies = p.AddComponent<TrophyPanel>();
		GameObject scroll = BootScene.Child("Scroll", p.transform);
		trophies.myPanel = scroll.AddComponent<UIPanel>();
		trophies.myPanel.baseClipRegion = new Vector4(0, 0, 600, 450);
		scroll.AddComponent<UIScrollView>().movement = UIScrollView.Movement.Vertical;
		trophies.panelTrans = scroll.transform;
		trophies.button = Row<TrophyButt>(scroll.transform);
		return trophies;
	}

	static TitlePanel Titles()
	{
		GameObject p = Panel("TitlePanel");
		TitlePanel titles = p.AddComponent<TitlePanel>();
		titles.template = BootScene.Part<TitleSprite>("title", p.transform);
		return titles;
	}

	/// <summary>Alice raced three times today: D01 is achieved.</summary>
	static void RacedToday()
	{
		Alice.dailyDay = GameServer.ServerTime.Date;
		Alice.dailyBase = new Dictionary<string, int>(Alice.stats);
		// The day's base is a copy of the stats with race lowered by 3, so the progress for today
		// is stats minus base, which is 3, enough for D01.
		Alice.dailyBase["race"] -= 3;
	}

	static string Notice { get { return TextEffect.instance.label.text; } }

	[Fact]
	public void CheckinCollectsTodayOnOpenTicksTheCalendarAndHandsOnWhenClosed()
	{
		Alice.checkinRow = 8;	// day 9 gives 100 credits
		CheckinTab tab = null;
		Lobby(() => tab = Calendar());
		CheckinButt[] b = tab.buttons;
		Assert.True(tab.gameObject.activeSelf);
		// Opening the calendar collected day 9 at once: the row goes from 8 to 9, and its 100
		// credits reach the server, the save and the label.
		Assert.Equal(9, Alice.checkinRow);
		Assert.Equal(100, Alice.stats["credit"]);
		Assert.Equal(100, (int)PxSave.instance.credit);
		Assert.Equal("100", PxHUD.instance.creditLabel.text);
		Assert.Equal("You got 100 Credits", Notice);
		Assert.Contains("Get", DarkTonic.MasterAudio.MasterAudio.played);
		Assert.All(b.Take(9), x => Assert.True(x.tick.enabled));
		Assert.All(b.Skip(9), x => Assert.False(x.tick.enabled));
		// The labels of the first nine days in calendar order. Some days show an empty quantity.
		Assert.Equal(new[] { "x1000", "x1500", "x5", "", "x2000", "", "x10", "x2500", "x100" }, b.Take(9).Select(x => x.qtyLabel.text));
		// Pressing a day shows its reward name as a tooltip.
		Click(b[8]);
		Assert.Equal("Credits", UITooltip.shownText);
		Click(b[3]);
		Assert.Equal("Premium Carrot", UITooltip.shownText);

		Assert.False(PxHUD.instance.mailPanel.activeSelf);
		OpenPanelButton.Open(null);	// closed: the mail check goes on, Alice has unread mail
		Player.Frame(2);
		// Closing clears the first-open flag, and the entry sequence goes on to the mail.
		Assert.False(CheckinTab.firstOpen);
		Assert.True(PxHUD.instance.mailPanel.activeSelf);
		NoErrors();
	}

	[Fact]
	public void DailyMissionsShowRewardAndProgressAndCollectTheAchievedOne()
	{
		RacedToday();
		DailyPanel daily = null;
		Lobby(() => daily = Daily());
		Open(daily.gameObject);
		DailyButt[] rows = daily.GetComponentsInChildren<DailyButt>();
		Assert.Equal(new[] { "Race 3 times today", "Win a race today", "Bet 1,000 coins today", "Win 500 coins on single bets today" }, rows.Select(r => r.desLabel.text));
		Assert.Equal(new[] { "x500", "x5", "", "" }, rows.Select(r => r.rewardSprite.qtyLabel.text));
		Assert.Equal(new[] { "Alto_Coin", "Coin_Few", "GG01", "01" }, rows.Select(r => r.rewardSprite.itemSprite.spriteName));
		// Only D01 reads "Collect". The others show progress as done/needed, and only D01's
		// collider is on.
		Assert.Equal(new[] { "Collect", "0/1", "0/1000", "0/500" }, rows.Select(r => r.collectLabel.text));
		Assert.Equal(new[] { true, false, false, false }, rows.Select(r => r.collectButton.collider.enabled));
		Click(rows[1].rewardSprite);
		Assert.Equal("Gems", UITooltip.shownText);

		int coin = PxSave.instance.coin;
		Click(rows[0].collectButton);
		Player.Frame(2);
		Assert.Equal(coin + 500, (int)PxSave.instance.coin);
		// The 500 coins are added on the server, and the save then matches the server's figure.
		Assert.Equal(Alice.stats["coin"], (int)PxSave.instance.coin);
		Assert.Contains("D01", Alice.dailyCollected);
		Assert.Equal("Collected", rows[0].collectLabel.text);
		Assert.True(rows[0].rewardSprite.tick.enabled);
		Assert.Equal("You got 500 Coins", Notice);
		NoErrors();
	}

	[Fact]
	public void TrophiesSortedByNumberScrollInPooledRowsAndCollect()
	{
		TrophyPanel trophies = null;
		Lobby(() => trophies = Trophies());
		GameObject scroll = trophies.panelTrans.gameObject;
		Open(trophies.gameObject);
		TrophyButt[] rows = scroll.GetComponentsInChildren<TrophyButt>();
		// Sorted by trophy number, not the server's string order (M1, M10, M11 ...): M2 follows
		// M1. The panel made seven rows from one template.
		Assert.Equal(new[] { "First win", "Win 10 races", "Win 50 races", "Reach level 5", "Reach level 10", "Race 100 times", "Win 10,000 coins on pair bets" },
			rows.Select(r => r.desLabel.text));
		// M1 was already collected. M10's progress reads 0/10000.
		Assert.Equal(new[] { "Collected", "Collect", "Collect", "Collect", "Collect", "Collect", "0/10000" }, rows.Select(r => r.collectLabel.text));
		Assert.Equal(new[] { "x1000", "x10", "x50", "x5000", "", "x5", "x100" }, rows.Select(r => r.rewardSprite.qtyLabel.text));

		int gem = PxSave.instance.gem;
		Click(rows[2].collectButton);	// M3, on a copy of the template row
		Player.Frame(2);
		Assert.Equal(gem + 50, (int)PxSave.instance.gem);
		Assert.Contains("M3", Alice.trophiesCollected);
		Assert.Equal("Collected", rows[2].collectLabel.text);
		Assert.Equal("You got 50 Gems", Notice);

		// Scrolled 2.5 rows on, the rows move on one trophy and the panel back one row.
		UICamera.Press(scroll, true);
		UICamera.Drag(scroll, new Vector2(0, 250));
		Player.Frame(1);
		// A 250 drag passes 2.5 rows of 90, so the rows shift on one trophy and the panel jumps
		// back one row: 250 - 90 = 160, with the clip offset moved by the opposite amount.
		Assert.Equal(160f, scroll.transform.localPosition.y, 3);
		Assert.Equal(-160f, trophies.myPanel.clipOffset.y, 3);
		Assert.Equal("Win 10 races", rows[0].desLabel.text);
		// rows[1] now holds M3, collected above, and rows[6] holds the next trophy at 240/500.
		Assert.Equal(new[] { "Collect", "Collected", "240/500" }, new[] { rows[0], rows[1], rows[6] }.Select(r => r.collectLabel.text));
		NoErrors();
	}

	[Fact]
	public void FewerTrophiesThanRowsGiveOneRowEach()
	{
		TrophyPanel trophies = null;
		Lobby(() => trophies = Trophies());
		GameServer.Trophy = GameServer.Trophy.Take(3).ToArray();	// the server lists M1, M10, M11 only
		Open(trophies.gameObject);
		// Three trophies give three rows in number order. M10 and M11 follow M1 because M2 to M9
		// are gone.
		Assert.Equal(new[] { "First win", "Win 10,000 coins on pair bets", "Race 500 times" },
			trophies.GetComponentsInChildren<TrophyButt>().Select(r => r.desLabel.text));
		NoErrors();
	}

	[Fact]
	public void DailyListShorterOnReopenHidesTheRowsPastIt()
	{
		DailyPanel daily = null;
		Lobby(() => daily = Daily());
		Open(daily.gameObject);
		OpenPanelButton.Open(null);
		GameServer.Daily = GameServer.Daily.Take(2).ToArray();	// the server lists two missions now
		Open(daily.gameObject);
		// GetComponentsInChildren skips inactive objects, so the rows hidden past the shorter list
		// are left out.
		Assert.Equal(new[] { "Race 3 times today", "Win a race today" }, daily.GetComponentsInChildren<DailyButt>().Select(r => r.desLabel.text));
		NoErrors();
	}

	[Fact]
	public void ATitleWonWhileTheGalleryWasClosedShowsBrightOnReopen()
	{
		TitlePanel titles = null;
		Lobby(() => titles = Titles());
		Open(titles.gameObject);
		OpenPanelButton.Open(null);
		Alice.items["TLE00002"] = 1;
		Open(titles.gameObject);
		// Index 1 is TLE00002, the title added while the gallery was closed. Reopening rereads the
		// items.
		TitleSprite won = titles.GetComponentsInChildren<TitleSprite>()[1];
		Assert.Equal(Color.white, won.sprite.color);
		Assert.Equal(Color.white, won.back.color);
		NoErrors();
	}

	[Fact]
	public void TitlesOwnedAreBrightOthersGreyAndAPressNamesThem()
	{
		TitlePanel titles = null;
		Lobby(() => titles = Titles());
		Open(titles.gameObject);
		TitleSprite[] all = titles.GetComponentsInChildren<TitleSprite>();
		// Twelve titles, TLE00001 to TLE00012, in order.
		Assert.Equal(Enumerable.Range(1, 12).Select(i => "TLE" + i.ToString("00000")), all.Select(t => t.sprite.spriteName));
		foreach(TitleSprite t in all)
		{
			// Alice owns TLE00001 and TLE00003, so these two are white. Every other title is grey,
			// both sprite and back.
			Color c = t.sprite.spriteName == "TLE00001" || t.sprite.spriteName == "TLE00003" ? Color.white : Color.gray;
			Assert.Equal(c, t.sprite.color);
			Assert.Equal(c, t.back.color);
		}
		Assert.Equal("TitleBack_Gold", all[11].back.spriteName);
		Assert.Equal(new Vector3(-96, 130, 0), all[5].transform.localPosition);
		// Index 2 is TLE00003, whose name shows as the tooltip.
		Click(all[2]);
		Assert.Equal("Dark Horse", UITooltip.shownText);
		NoErrors();
	}

	[Fact]
	public void RewardsAreCollectedOnceAndOnlyWhenDue()
	{
		Alice.checkinRow = 8;
		RacedToday();
		CheckinTab tab = null;
		DailyPanel daily = null;
		Lobby(() => { tab = Calendar(); daily = Daily(); });
		OpenPanelButton.Open(null);	// the calendar closed, the mail opens
		Player.Frame(2);

		// Daily: a second tap before the answer is refused by the server; one not achieved can't be
		// tapped, and if asked anyway the server refuses it.
		Open(daily.gameObject);
		DailyButt[] rows = daily.GetComponentsInChildren<DailyButt>();
		int coin = PxSave.instance.coin;
		Click(rows[0].collectButton);
		// The second tap comes before the server's answer, so only one 500 is added.
		Click(rows[0].collectButton);
		Player.Frame(3);
		Assert.Equal(coin + 500, (int)PxSave.instance.coin);
		Assert.False(UICamera.Click(rows[0].collectButton.gameObject));
		Assert.False(UICamera.Click(rows[1].collectButton.gameObject));
		// Called directly on a mission that is not achieved: the server refuses it, so the coins,
		// the collected list and the "0/1" label stay the same.
		rows[1].Collect();
		Player.Frame(2);
		Assert.Equal(coin + 500, (int)PxSave.instance.coin);
		Assert.Equal(new[] { "D01" }, Alice.dailyCollected);
		Assert.Equal("0/1", rows[1].collectLabel.text);
		Open(tab.gameObject);
		// Opening the calendar closes the daily panel, so this reopening reads the server again
		// and shows D01 as collected with its button off.
		Open(daily.gameObject);	// reopened: the server's state shows
		Assert.Equal("Collected", rows[0].collectLabel.text);
		Assert.False(rows[0].collectButton.collider.enabled);

		// Calendar: reopened the same day it collects nothing, nor does a tap on today; the next day
		// it collects day 10.
		Open(tab.gameObject);
		// Today's button, already collected: neither the reopening nor this tap adds anything.
		Click(tab.buttons[8]);
		Player.Frame(2);
		Assert.Equal(9, Alice.checkinRow);
		Assert.Equal(100, (int)PxSave.instance.credit);
		GameServer.timeOffset = TimeSpan.FromDays(1);
		// A day later. Opening the daily panel first closes the calendar, so the next Open is a
		// fresh opening that collects day 10, one CONSUM002A with its coloured name in the notice.
		Open(daily.gameObject);
		Open(tab.gameObject);
		Assert.Equal(10, Alice.checkinRow);
		Assert.Equal(1, Alice.items["CONSUM002A"]);
		Assert.True(tab.buttons[9].tick.enabled);
		Assert.Equal("You got [0000D4]Premium Sugar Cube", Notice);

		NoErrors();
	}
}
