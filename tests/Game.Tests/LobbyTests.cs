/*
 * Drives the lobby after sign-in through the World helpers (Recover, Boot, Login, Click) and
 * Player's frame and clock stepping, then checks HUD labels and panels against the GameServer
 * world record they were built from. Server records are edited before the HUD is made, so the
 * values shown trace back to known numbers. Vendor test hooks stand in for the player's actions
 * elsewhere: Tapjoy's EarnForTest and CloseContentForTest for the offerwall, and
 * UM_NotificationController's `scheduled` list for local notifications. Private members
 * (OnOfferwallReward, suspendTime) are reached by reflection. Every test ends with NoErrors.
 */
using System;
using System.Reflection;
using UnityEngine;
using Xunit;
using ZallaDexLogin;

public class LobbyTests : World
{
	/// <summary>
	/// Localized text for a key in the active language, so expected notices follow whatever
	/// language the boot chose.
	/// </summary>
	static string Text(string key) { return TextLocalization.Language.text(key); }
	/// <summary>
	/// Null when no TextEffect exists yet; this keeps "no notice object" apart from an empty
	/// notice.
	/// </summary>
	static string Notice() { return TextEffect.instance == null ? null : TextEffect.instance.label.text; }

	[Fact]
	public void InitShowsThePlayersNumbersFromTheServer()
	{
		PlayerInfo alice = GameServer.world.Find("100.200.300");
		alice.fbID = "100000000000555";
		alice.stats["credit"] = 1500;
		// The record is edited before Recover, so the HUD is built from it: credit 1500 comes out
		// grouped as "1,500", and the fbID shows up in the profile texture name as "fb" plus the
		// ID.
		PxHUD hud = Recover("100.200.300", "alice1");
		Assert.Equal("Alice", hud.m_PlayerName.text);
		Assert.Equal("Alice", hud.m_playerNameAccInfo.text);
		// Checked against the server's own Level mapping of 2400 rather than a fixed number, so
		// the test holds if that mapping changes.
		Assert.Equal(GameServer.Level(2400).ToString(), hud.m_LevelValue.text);
		Assert.Equal("52000", hud.m_CoinValue.text);
		Assert.Equal("120", hud.m_StoneValue.text);
		Assert.Equal("1,500", hud.creditLabel.text);
		Assert.Equal("85", hud.m_win_label.text);
		Assert.Equal("TLE00001", hud.titleChanger.titleWord.spriteName);
		Assert.Equal("TitleBack_Bronze", hud.titleChanger.titleBack.spriteName);
		Assert.Equal("fb100000000000555", hud.profilePic.mainTexture.name);
		Assert.True(hud.background.activeSelf);
		Assert.True(UnityEngine.Object.FindObjectOfType<AndroidQuitDialog>().activated);
		NoErrors();
	}

	[Fact]
	public void EntryOpensCheckinFirstThenUnreadMailThenResumesARoom()
	{
		PxHUD hud = Recover("100.200.300", "alice1");
		Assert.True(hud.checkinPanel.activeSelf);
		Assert.False(hud.mailPanel.activeSelf);

		// Marking today's check-in as done moves entry past the calendar to the next step, Alice's
		// unread mail.
		GameServer.world.Find("100.200.300").lastCheckin = GameServer.ServerTime;
		hud = Recover("100.200.300", "alice1");
		Assert.False(hud.checkinPanel.activeSelf);
		Assert.True(hud.mailPanel.activeSelf);

		GameServer.world.Find("123.456.789").lastCheckin = GameServer.ServerTime;
		// With Bob checked in today and a room under his pid, entry resumes that room as a single
		// match instead of opening mail, and the HUD is switched off.
		GameServer.world.rooms.Add(new Room { id = "r1", pid = "123.456.789" });
		hud = Recover("123.456.789", "bob22");
		// The resume takes a few frames before the table is up.
		Player.Frame(3);
		Assert.False(hud.mailPanel.activeSelf);
		Assert.True(MjGameControl.instance.table.activeSelf);
		Assert.Equal(GameMode.SingleMatch, MjGameControl.GameMode);
		Assert.False(hud.gameObject.activeSelf);
		NoErrors();
	}

	[Fact]
	public void OfferwallGemsAddAndClosingItPollsMail()
	{
		Boot();
		PxHUD hud = Login(PxLogin.LoginType.Normal);
		OfferwallButton wall = BootScene.Part<OfferwallButton>("Offerwall", hud.transform);
		Click(wall);
		Assert.Contains("ShowContent:Offerwall", TapjoyUnity.Tapjoy.requests);
		// Earned and then closed: closing raises OnContentDismiss on the next frame, and within
		// the three frames the 7 gems reach the stone label (17) and the notice.
		TapjoyUnity.Tapjoy.EarnForTest(7);
		TapjoyUnity.Tapjoy.CloseContentForTest();
		Player.Frame(3);
		Assert.Equal("17", hud.m_StoneValue.text);
		Assert.Equal(Text("earn") + " 7 " + Text("gem"), Notice());
		// Private handler called directly. Amounts of 0 and -3 must change neither the label nor
		// the notice, which was emptied first so any notice they gave would show.
		MethodInfo reward = typeof(PxHUD).GetMethod("OnOfferwallReward", BindingFlags.NonPublic | BindingFlags.Instance);
		TextEffect.instance.label.text = "";
		foreach (int none in new[] { 0, -3 }) reward.Invoke(hud, new object[] { none });
		Assert.Equal("17", hud.m_StoneValue.text);
		Assert.Equal("", Notice());

		// The reward mail arrives 20 s later: a later poll finds it.
		PlayerInfo me = GameServer.world.Find(GameServer.playerInfo.pid);
		Player.RunSeconds(20);
		me.mail.Add(new MailEntry { id = 99, subject = "Tapjoy", time = GameServer.ServerTime });
		Player.RunSeconds(10);
		Assert.Equal(Text("tapjoyReward"), Notice());

		// No mail for longer than 10 retries: polling has stopped when it comes.
		me.mail[0].isRead = true;
		TextEffect.instance.label.text = "";
		Click(wall);
		TapjoyUnity.Tapjoy.CloseContentForTest();
		// For 100 s the polls find only read mail, so they run out. Marking the mail unread again
		// afterwards brings no notice within the next 20 s.
		Player.RunSeconds(100);
		me.mail[0].isRead = false;
		Player.RunSeconds(20);
		Assert.Equal("", Notice());
		NoErrors();
	}

	[Fact]
	public void LogoutAsksFirstAndLongAbsenceRestarts()
	{
		Boot();
		PxHUD hud = Login(PxLogin.LoginType.Normal);
		string pid = PlayerPrefs.GetString("log");
		ConfirmationWindow window = UnityEngine.Object.FindObjectOfType<ConfirmationWindow>();
		// Alice has no fbID here, so the prompt is confirmLogout2. Refusing it closes the window
		// and keeps the HUD and the saved "log".
		hud.Logout();
		Assert.Equal(Text("confirmLogout2"), window.description.text);
		ConfirmationWindow.Confirm(false);
		Player.Frame(3);
		Assert.False(window.window.activeSelf);
		Assert.True(hud != null && hud.gameObject.activeSelf);
		Assert.Equal(pid, PlayerPrefs.GetString("log"));

		// Away for 10 minutes: still in; for 16 minutes: restarted at the login, "log" kept.
		FieldInfo suspend = typeof(PxHUD).GetField("suspendTime", BindingFlags.NonPublic | BindingFlags.Instance);
		// suspendTime is backdated between losing and regaining focus, so the HUD sees that much
		// absence. After 10 minutes it stays. After 16 it is destroyed, and a destroyed Unity
		// object compares equal to null.
		foreach (int minutes in new[] { 10, 16 })
		{
			hud.SendMessage("OnApplicationFocus", false);
			suspend.SetValue(hud, DateTime.Now.AddMinutes(-minutes));
			hud.SendMessage("OnApplicationFocus", true);
			Player.Frame(3);
			Assert.Equal(minutes > 15, hud == null);
		}
		Assert.True(PxInit.instance.normalLogin.activeSelf);
		Assert.Null(PxSave.instance.playerID);

		// With an fbID the prompt is confirmLogout. Confirming deletes "log" at once, before any
		// frame runs, and the boot returns to the new-account options.
		GameServer.world.Find(pid).fbID = "100000000000999";
		Boot();
		hud = Login(PxLogin.LoginType.Normal);
		hud.Logout();
		window = UnityEngine.Object.FindObjectOfType<ConfirmationWindow>();
		Assert.Equal(Text("confirmLogout"), window.description.text);
		ConfirmationWindow.Confirm(true);
		Assert.False(PlayerPrefs.HasKey("log"));
		Player.Frame(3);
		Assert.True(hud == null);
		Assert.True(PxInit.instance.newAccount.activeSelf);
		NoErrors();
	}

	[Fact]
	public void LobbyPartsFollowTheServerAndOpenOnePanelAtATime()
	{
		Boot();
		PxHUD hud = Login(PxLogin.LoginType.Normal);
		var notes = SA_Singleton<UM_NotificationController>.Instance.scheduled;
		Assert.Single(notes);
		Assert.Equal(Text("gameName"), notes[0].title);
		// Right after login one notification is scheduled, about six hours (21500 to 21600 s)
		// ahead.
		Assert.InRange(notes[0].seconds, 21500, 21600);
		PlayerInfo me = GameServer.world.Find(GameServer.playerInfo.pid);
		// With the first build's cooldown moved back 7 hours, xp changed and the missions queried
		// again, the update replaces the single notification with one at 1800 s instead of adding
		// a second.
		me.builds[0].cooldown = GameServer.ServerTime.AddHours(-7);
		me.stats["xp"] = 500;
		GameServer.missionQuery(0, null);
		Player.Frame(2);
		hud.UpdateLocalNotifications();
		Assert.Single(notes);
		Assert.Equal(1800, notes[0].seconds);

		hud.gameObject.SetActive(false);
		// ReturnToMenu switches the HUD back on and rereads the server, so xp 500 now shows as
		// level 10 in both the label and the save.
		hud.ReturnToMenu();
		Assert.True(hud.gameObject.activeSelf);
		Assert.Equal("10", hud.m_LevelValue.text);
		Assert.Equal(10, (int)PxSave.instance.level);

		GameObject match = BootScene.Child("Match", hud.transform.parent);
		// While the Match object with MjCheckLobby is active, the first lobby content stays
		// hidden. Deactivating Match brings it back.
		match.AddComponent<MjCheckLobby>();
		Assert.False(hud.LobbyContents[0].activeSelf);
		match.SetActive(false);
		Assert.True(hud.LobbyContents[0].activeSelf);

		OpenPanelButton a = BootScene.Part<OpenPanelButton>("A", hud.transform), b = BootScene.Part<OpenPanelButton>("B", hud.transform);
		a.panel.SetActive(false);
		b.panel.SetActive(false);
		// Opening one panel closes whatever was open: first the check-in panel, then panel A when
		// B opens.
		Click(a);
		Assert.True(a.panel.activeSelf && !hud.checkinPanel.activeSelf);
		Click(b);
		Assert.True(b.panel.activeSelf && !a.panel.activeSelf);
		NoErrors();
	}
}
