/*
 * Drives the slot lobby scene through its start menu, machine and room lists, side menus, mail,
 * missions, ladder and friends. Each test reads back labels, which objects are shown, the float
 * message and log lines. Lobby builds the scene, waits two frames for it to start, presses start
 * and runs one more frame. Every test except the first begins there, and the helpers read the
 * menus through the game field it sets.
 */
using System;
using System.Linq;
using DarkTonic.MasterAudio;
using UnityEngine;
using Xunit;

/// <summary>The slot lobby (SlotGameContorl and its menus) on its sample data.</summary>
public class SlotLobbyTests : World
{
	/// <summary>
	/// Set by SlotScene.Build in each test. Message and the menu lookups read from it, so they must
	/// not run before the build.
	/// </summary>
	SlotGameContorl game;

	/// <summary>
	/// A GameObject overload that fails with the object's name when the UI camera's click does not
	/// reach it.
	/// </summary>
	static void Click(GameObject go) { Assert.True(UICamera.Click(go), go.name + " can't be reached"); }
	/// <summary>
	/// Uses activeInHierarchy, so a menu under a hidden parent counts as hidden.
	/// </summary>
	static bool Shown(Component c) { return c.gameObject.activeInHierarchy; }
	/// <summary>
	/// Null while the float message is inactive, so Assert.Null(Message) means no message is
	/// showing.
	/// </summary>
	string Message { get { return game.m_FloatMessage.gameObject.activeSelf ? game.m_FloatMessage.m_Message.text : null; } }
	/// <summary>
	/// Needs the exact line somewhere in Player.logs.
	/// </summary>
	static void Logged(string line) { Assert.Contains(line, Player.logs); }

	/// <summary>The scene started and the start button pressed.</summary>
	void Lobby()
	{
		game = SlotScene.Build();
		Player.Frame(2);
		Click(game.m_StartMenu.m_StartButton);
		Player.Frame();
	}

	[Fact]
	public void StartOpensTheLobbyAMachineItsRoomsAndARoomIsEntered()
	{
		game = SlotScene.Build();
		Player.Frame(2);
		Assert.Equal("AAA.BBB.CCC", game.m_LoginBG.m_PlayID.text);
		Assert.True(Shown(game.m_StartMenu) && !Shown(game.m_LobbyPlayer) && !game.m_LobbyBG.activeSelf);

		Click(game.m_StartMenu.m_StartButton);
		Player.Frame();
		Assert.False(Shown(game.m_LoginBG) || Shown(game.m_StartMenu));
		Assert.True(game.m_LobbyBG.activeSelf && Shown(game.m_LobbyPlayer) && Shown(game.m_MachineMenu) && Shown(game.m_LobbyMenu));
		Assert.Equal("10 11 22 33 44 55 66 77 88 99", string.Join(" ", game.m_MachineMenu.m_Item.Select(m => m.m_level.text)));
		// Every sample machine is open: neither the lock nor the closed overlay shows.
		Assert.All(game.m_MachineMenu.m_Item, m => Assert.False(m.m_LockRoot.activeSelf || m.m_CloseRoot.activeSelf));

		// Machine index 3 opens its rooms with topic sprite 4. Rooms 0 and 1 are unlocked, 2 and 3
		// are locked, and only the first is recommended.
		Click(game.m_MachineMenu.m_Item[3].gameObject);
		GameRoomItem[] rooms = game.m_GameRoom.m_Item;
		Assert.True(Shown(game.m_GameRoom));
		Assert.Equal("Alto_Topic_4", game.m_GameRoom.m_Topic.spriteName);
		Assert.Equal("$654321 $765432 $876543 $1298765", string.Join(" ", rooms.Select(r => r.m_Pay.text)));
		Assert.Equal(new[] { false, false, true, true }, rooms.Select(r => r.m_LockRoot.activeSelf));
		Assert.Equal(new[] { true, true, false, false }, rooms.Select(r => r.m_UnlockRoot.activeSelf));
		Assert.True(rooms[0].m_Recommend.activeSelf && !rooms[1].m_Recommend.activeSelf);

		Click(rooms[1].m_RoomButton);
		Assert.False(Shown(game.m_GameRoom));
		// Machine is the index clicked and Level is the room index plus one, here rooms[1] giving
		// 2.
		Assert.Equal("Game Room , Machine = 3 , Level = 2 , Lock = False", Message);
		// The message fades out over its two seconds, then hides.
		Player.RunSeconds(1f);
		// A range is used because the frame steps land only near the halfway point of the fade.
		Assert.InRange(game.m_FloatMessage.m_Panel.alpha, 0.4f, 0.6f);
		Player.RunSeconds(1.1f);
		Assert.Null(Message);
		NoErrors();
	}

	[Fact]
	public void OnlyOneSideMenuIsOpenAtATime()
	{
		Lobby();
		UI_SystemMenu settings = game.m_SystemMenu;
		// Each opener hides whichever side menu was shown before it. The stone button in account
		// info leads to the shop.
		Click(game.m_LobbyMenu.m_ShopButton);
		Assert.True(Shown(game.m_ShopMenu));
		Click(game.m_LobbyPlayer.m_AccInfoButton);
		Assert.True(Shown(game.m_AccInfo) && !Shown(game.m_ShopMenu));
		Click(game.m_AccInfo.m_StoneButton);
		Assert.True(Shown(game.m_ShopMenu) && !Shown(game.m_AccInfo));
		Click(game.m_LobbyPlayer.m_SettingButton);
		Assert.True(Shown(settings) && !Shown(game.m_ShopMenu));
		Click(settings.m_InquiryButton);
		Assert.True(Shown(game.m_InquaryMenu) && !Shown(settings));
		Click(game.m_LobbyPlayer.m_SettingButton);
		Click(settings.m_CreditButton);
		Assert.True(Shown(game.m_CreditMenu) && !Shown(settings) && !Shown(game.m_InquaryMenu));
		// The same button again closes and reopens its menu; the close button closes it.
		Click(game.m_LobbyPlayer.m_ShopButton);
		Click(game.m_LobbyPlayer.m_StoneButton);
		Assert.True(Shown(game.m_ShopMenu) && !Shown(game.m_CreditMenu));
		Click(game.m_ShopMenu.m_CloseButton);
		Assert.False(Shown(game.m_ShopMenu));
		NoErrors();
	}

	[Fact]
	public void MailListRecyclesItsRowsAndKeepsTheSelectedOneLit()
	{
		Lobby();
		UI_MailMenu mail = game.m_MailMenu;
		MailTitleItem[] rows = mail.m_MailItem;
		// Hidden rows read as "-". Lit marks rows whose board uses the light sprite.
		Func<string> titles = () => string.Join(",", rows.Select(r => r.gameObject.activeSelf ? r.m_Title.text.Replace("Mail Title ", "") : "-"));
		Func<string> lit = () => string.Join(",", rows.Select(r => r.m_ItemBG.spriteName == "Mailbox_Board_Light" ? 1 : 0));
		Click(game.m_LobbyPlayer.m_MailButton);
		Player.Frame();
		Assert.Equal("0,1,2,3,4", titles());
		Assert.Equal("0,0,0,0,0", lit());
		Assert.False(mail.m_WebPageRoot.activeSelf || mail.m_ReceiveRoot.activeSelf || mail.m_HaveReceiveRoot.activeSelf);

		// Selecting row 1 lights it and fills the detail pane. For this mail the action button
		// opens a web page, and delete logs the mail key.
		Click(rows[1].m_ItemButton);
		Assert.Equal("0,1,0,0,0", lit());
		Assert.Contains("標題: 我是標題！ MailItem1", mail.m_ContentText.text);
		Assert.True(mail.m_WebPageRoot.activeSelf);
		Click(mail.m_FunButton);
		Logged("Open Web Page Url = http://www.zalladex.example/MailItem1");
		Click(mail.m_DelButton);
		Logged("OnMailDelClick key = MailItem1");

		// Two rows down: the two top rows move to the bottom as mail 5 and 6, unlit.
		GameObject list = mail.m_MailLoopScroll.gameObject;
		UICamera.Press(list, true);
		UICamera.Drag(list, new Vector2(0, 100));
		UICamera.Drag(list, new Vector2(0, 100));
		// The two top rows are reused for mails 5 and 6 and come up unlit, because the lit state
		// belongs to mail 1 and not to the row object.
		Assert.Equal("5,6,2,3,4", titles());
		Assert.Equal("0,0,0,0,0", lit());
		Assert.Equal(-400f, rows[1].transform.localPosition.y);
		// Back up: mail 1 comes back on a row, lit again; past the top the row is hidden.
		UICamera.Drag(list, new Vector2(0, -100));
		UICamera.Drag(list, new Vector2(0, -100));
		// Mail 1 lands on row 1 again and is lit again, which shows the selection follows the mail
		// key.
		Assert.Equal("5,1,2,3,4", titles());
		Assert.Equal("0,1,0,0,0", lit());
		UICamera.Drag(list, new Vector2(0, -100));
		UICamera.Drag(list, new Vector2(0, -100));
		// Dragging past the first mail hides the spare row instead of showing anything before mail
		// 0.
		Assert.Equal("0,1,2,3,-", titles());

		// The detail pane's button receives a gift mail, and does nothing on one already received.
		mail.SetMailDetail("gift", MailType.Receive, "", "MailItem9");
		Click(mail.m_FunButton);
		Logged("OnMailReceiveClick key = MailItem9");
		mail.SetMailDetail("gift", MailType.HaveReceive, "", "MailItem8");
		Click(mail.m_FunButton);
		Assert.DoesNotContain("OnMailReceiveClick key = MailItem8", Player.logs);
		Assert.True(mail.m_HaveReceiveRoot.activeSelf && !mail.m_ReceiveRoot.activeSelf);
		NoErrors();
	}

	[Fact]
	public void DoubleChecksHandBackTheirValues()
	{
		Lobby();
		// A locked room asks first; its check button hands back machine and level.
		Click(game.m_MachineMenu.m_Item[5].gameObject);
		Click(game.m_GameRoom.m_Item[3].m_RoomButton);
		Assert.True(Shown(game.m_RoomUnlock) && Shown(game.m_GameRoom));
		// A locked room opens the unlock pop-up over the room list, and no message appears until
		// the check button is pressed. Level 4 is room index 3 plus one.
		Assert.Equal("54", game.m_RoomUnlock.m_Cost.text);
		Assert.Null(Message);
		Click(game.m_RoomUnlock.m_CheckButton);
		Assert.False(Shown(game.m_RoomUnlock));
		Assert.Equal("UnlockGameRoom , Machine = 5 , Level = 4", Message);

		// Coins are bought on the shop's second tab, through the coin double check.
		UI_ShopMenu shop = game.m_ShopMenu;
		Click(game.m_LobbyMenu.m_ShopButton);
		Click(shop.m_TabButton[1].gameObject);
		Assert.True(Shown(shop.m_BuyCoinItem[0]) && !Shown(shop.m_BuyStoneItem[0]));
		// Coin item 2 asks about 1,500,000 coins and hands back key coin2.
		Click(shop.m_BuyCoinItem[2].gameObject);
		Assert.True(Shown(game.m_CheckBuyCoin));
		Assert.Equal("Are you sure buy 1,500,000 coin?", game.m_CheckBuyCoin.m_message.text);
		Click(game.m_CheckBuyCoin.m_CheckButton);
		Assert.False(Shown(game.m_CheckBuyCoin));
		Assert.Equal("OnBuyCoinDoubleCheck , key = coin2", Message);

		// Account: rename (an empty name is refused), m-code, and logout in two steps.
		UI_AccInfo acc = game.m_AccInfo;
		UI_ResetPlayerName rename = game.m_ResetPlayerName;
		Click(game.m_LobbyPlayer.m_AccInfoButton);
		Click(acc.m_RenameButton);
		Assert.True(Shown(rename) && rename.m_FreeRoot.activeSelf && !rename.m_PayRoot.activeSelf);
		// An empty name is refused with a message. The pop-up shows its free root because this
		// rename costs nothing.
		Click(rename.m_CheckButton);
		Assert.Equal("User Name CAN NOT BE EMPTY", Message);
		Click(acc.m_RenameButton);
		rename.m_Input.value = "Neo";
		Click(rename.m_CheckButton);
		Assert.False(Shown(rename));
		Assert.Equal("User Want Change Name = Neo", Message);
		Click(acc.m_ShowAccButton);
		Assert.Equal("192.168.111.222 ZXCVBNMASDFGHJKL", game.m_ShowMCode.m_uid.text + " " + game.m_ShowMCode.m_mCode.text);
		Click(game.m_ShowMCode.m_PrintButton);
		Click(acc.m_FbBindButton);
		Click(acc.m_GpBindButton);
		// These three buttons only log. The last three log lines are compared in order.
		Assert.Equal(new[] { "OnPrintClick", "OnFbBindClick", "OnGpBindClick" }, Player.logs.Skip(Player.logs.Count - 3));
		// The first logout click only opens the double check, so the earlier rename message is
		// still showing.
		Click(acc.m_LogoutButton);
		Assert.True(Shown(game.m_LogoutAcc));
		Assert.Equal("User Want Change Name = Neo", Message);
		Click(game.m_LogoutAcc.m_CheckButton);
		Assert.False(Shown(game.m_LogoutAcc));
		Assert.Equal("Double Check Log Out Require", Message);

		// The pop-ups' own calls: values given to OpenUI come back from the check button.
		string got = null;
		// Init stores the callback and OpenUI stores the values, with the last number shown as the
		// cost. For example, OpenUI(4, 50, 120) displays 120 and later hands back 4 and 50.
		game.m_MachineUnlock.Init(m => got = "machine " + m);
		game.m_MachineUnlock.OpenUI(7, 300);
		game.m_SpinUnlock.Init((m, s) => got = "spin " + m + " " + s);
		game.m_SpinUnlock.OpenUI(4, 50, 120);
		game.m_BetUnlock.Init((m, b) => got = "bet " + m + " " + b);
		game.m_BetUnlock.OpenUI(6, 1000, 90);
		game.m_CheckDelMail.Init(k => got = "mail " + k);
		game.m_CheckDelMail.OpenUI("MailItem3");
		game.m_CheckWin.Init(p => got = "win " + p);
		game.m_CheckWin.OpenUI(1, 1234567UL);
		Assert.Equal("300 120 90", game.m_MachineUnlock.m_Cost.text + " " + game.m_SpinUnlock.m_Cost.text + " " + game.m_BetUnlock.m_Cost.text);
		var checks = new (UI_FloatMenu menu, GameObject button, string value)[] {
			(game.m_MachineUnlock, game.m_MachineUnlock.m_CheckButton, "machine 7"), (game.m_SpinUnlock, game.m_SpinUnlock.m_CheckButton, "spin 4 50"),
			(game.m_BetUnlock, game.m_BetUnlock.m_CheckButton, "bet 6 1000"), (game.m_CheckDelMail, game.m_CheckDelMail.m_CheckButton, "mail MailItem3"),
			(game.m_CheckWin, game.m_CheckWin.m_ShareButton, "win 1234567") };
		foreach (var c in checks)
		{
			// The parameterless OpenUI reopens with the stored values, so each check button hands
			// back what was given earlier.
			c.menu.OpenUI();
			Click(c.button);
			Assert.Equal(c.value, got);
		}
		// The big win shows its tier and the amount in digit sprites with two group dots; sharing hides it.
		UI_CheckWin win = game.m_CheckWin;
		// OpenUI(1, ...) shows tier 1 of the three.
		Assert.Equal(new[] { false, true, false }, win.m_WinLevel.Select(w => w.activeSelf));
		// Digit sprites are stored lowest digit first, hence the Reverse. 1,234,567 needs two
		// group dots.
		Assert.Equal("1234567", string.Concat(win.m_PointUI.m_Number.Where(n => n.gameObject.activeSelf).Reverse().Select(n => n.spriteName.Replace("Num_", ""))));
		Assert.Equal(2, win.m_PointUI.m_Dot.Count(d => d.activeSelf));
		Assert.False(Shown(win));
		NoErrors();
	}

	[Fact]
	public void SettingsSwitchMusicSoundAndLanguageAndInquirySendsText()
	{
		Lobby();
		UI_SystemMenu settings = game.m_SystemMenu;
		Click(game.m_LobbyPlayer.m_SettingButton);
		// Switching off moves the knob to x = -26, shows the ban mark, sets the label to OFF and
		// mutes MasterAudio. Switching back restores volume 1.
		Click(settings.m_MusicButton);
		// The switch moves and the volume goes with it.
		Assert.False(settings.m_IsMusicOn);
		Assert.Equal(-26f, settings.m_MusicSwitch.localPosition.x);
		Assert.True(settings.m_MusicBan.activeSelf);
		Assert.Equal("OFF", settings.m_musicSwitch.text);
		Assert.Equal(0f, MasterAudio.PlaylistMasterVolume);
		Click(settings.m_MusicButton);
		Assert.True(settings.m_IsMusicOn && !settings.m_MusicBan.activeSelf);
		Assert.Equal("ON", settings.m_musicSwitch.text);
		Assert.Equal(1f, MasterAudio.PlaylistMasterVolume);
		Click(settings.m_SoundButton);
		Assert.False(settings.m_IsSoundOn);
		Assert.Equal(-26f, settings.m_SoundSwitch.localPosition.x);
		Assert.Equal("OFF", settings.m_soundSwitch.text);
		Assert.Equal(0f, MasterAudio.MasterVolumeLevel);
		string langs = "";
		for (int i = 0; i < 3; i++)
		{
			// Three clicks visit each of the three languages once.
			Click(settings.m_LangButton);
			langs += settings.m_NowLang + " ";
		}
		Assert.Equal("En Jp Tw ", langs);

		Click(settings.m_InquiryButton);
		UI_InquaryMenu inquiry = game.m_InquaryMenu;
		inquiry.m_Input.value = "My coins are gone";
		// Sending appends the input as a new paragraph after the welcome line and clears the
		// field.
		Click(inquiry.m_SendButton);
		Assert.Equal(new[] { "歡迎使用問題回覆系統", "My coins are gone" }, inquiry.m_TextBoard.paragraphs);
		Assert.Equal("", inquiry.m_Input.value);
		NoErrors();
	}

	[Fact]
	public void TabsShowTheirListsInMissionsLadderAndFriends()
	{
		Lobby();
		UI_MissionMenu mission = game.m_MissionMenu;
		// The mission menu opens on the daily tab. A receive button logs its item key with
		// Complete = True.
		Click(game.m_LobbyPlayer.m_MissionButton);
		Assert.True(Shown(mission.m_DailyLoopScroll) && !Shown(mission.m_TrophyLoopScroll));
		Assert.Equal("Daily Item Index = 4", mission.m_DailyItem[4].m_Condition.text);
		Click(mission.m_DailyItem[2].m_ReceiveButton);
		Logged("Daily Mission , Complete = True , Key = DMItem2");
		Click(mission.m_TabButton[1].gameObject);
		Assert.True(Shown(mission.m_TrophyLoopScroll) && !Shown(mission.m_DailyLoopScroll));
		// Each tab button has Active and Inactive objects, flipped so that only the chosen tab
		// looks active.
		Assert.True(mission.m_TabButton[1].m_Active[0].activeSelf && mission.m_TabButton[0].m_Inactive[0].activeSelf);
		Assert.Equal("Alto_Gem", mission.m_TrophyItem[0].m_RewardIcon.spriteName);
		Click(mission.m_TrophyItem[0].m_ReceiveButton);
		Logged("Trophy Mission , Complete = True , Key = TMItem0");
		// Reopened, the menu is back on its first tab.
		Click(mission.m_CloseButton);
		Click(game.m_LobbyPlayer.m_MissionButton);
		Assert.True(Shown(mission.m_DailyLoopScroll) && !Shown(mission.m_TrophyLoopScroll));

		UI_LadderMenu ladder = game.m_LadderMenu;
		Click(game.m_LobbyMenu.m_LadderButton);
		// The self row shows the record for the current tab: Highest first, then Total after
		// switching.
		Assert.Equal("Highest Self Play", ladder.m_SelfItem.m_PlayerName.text);
		Assert.Equal("HPlayer3", ladder.m_HighestItem[3].m_PlayerName.text);
		// Ladder rank of item 3 shows six digit sprites.
		Assert.Equal(6, ladder.m_HighestItem[3].m_Rank.m_Number.Count(n => n.gameObject.activeSelf));
		Click(ladder.m_TabButton[1].gameObject);
		Assert.Equal("Total Self Play", ladder.m_SelfItem.m_PlayerName.text);
		Assert.True(Shown(ladder.m_TotalLoopScroll) && !Shown(ladder.m_HighestLoopScroll));

		// Friends: four tabs, each list with its own button; the empty pages give way to the lists.
		UI_FriendMenu friend = game.m_FriendMenu;
		Click(game.m_LobbyPlayer.m_FriendButton);
		Assert.True(friend.m_ExistFriendPage.activeSelf && !friend.m_NoFriendPage.activeSelf);
		Assert.Equal("FriendName2", friend.m_ExistItem[2].m_FriendName.text);
		Click(friend.m_ExistItem[2].m_DelButton);
		Logged("OnDelExistFriendClick , Key = EFriendKey2");
		// The jump button selects search tab 1 and swaps the lists.
		Click(friend.m_JumpToSeachButton);
		Assert.Equal(1, friend.m_NowTab);
		Assert.True(Shown(friend.m_SearchLoopScroll) && !Shown(friend.m_ExistLoopScroll));
		friend.m_SeachInput.value = "bob";
		Click(friend.m_NormalSeachButton);
		Logged("OnNormalSeachFriendClick , Input = bob");
		Click(friend.m_SearchItem[0].m_RequireButton);
		Logged("OnRequireFriendClick , Key = SFriendKey0");
		Click(friend.m_TabButton[2].gameObject);
		Assert.True(friend.m_RequireFriendPage.activeSelf && !friend.m_NoRequirePage.activeSelf);
		Click(friend.m_RequireItem[1].m_CancelButton);
		Logged("OnCancelFriendClick , Key = RqFriendKey1");
		Click(friend.m_TabButton[3].gameObject);
		Assert.True(Shown(friend.m_ResponseLoopScroll) && !Shown(friend.m_RequireLoopScroll));
		Click(friend.m_ResponseItem[0].m_AgreeButton);
		Logged("OnAgreeFriendClick , Key = RpFriendKey0");
		// The response item's level shows exactly two digits: the second digit sprite is on and
		// the third is off.
		Assert.True(friend.m_ResponseItem[0].m_Level.m_Number[1].gameObject.activeSelf && !friend.m_ResponseItem[0].m_Level.m_Number[2].gameObject.activeSelf);
		NoErrors();
	}
}
