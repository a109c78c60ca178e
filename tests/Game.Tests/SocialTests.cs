using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using ZallaDexLogin;

/// <summary>Friends, send mail, rename and profile binding, as the lobby holds their panels.</summary>
public class SocialTests : World
{
	/// <summary>
	/// Recovery IDs of the seeded players. The assertions expect the reset world to hold these
	/// relations: Chen has asked Alice to be a friend, Bob and Yuki are her friends, and Alice has
	/// asked Dave. Alice starts with 52000 coins.
	/// </summary>
	const string Alice = "100.200.300", Bob = "123.456.789", Chen = "234.567.891", Yuki = "345.678.912", Dave = "456.789.123";
	/// <summary>
	/// These fields are set by Lobby. xUnit builds a new instance for each test, so no test sees
	/// another test's panels.
	/// </summary>
	ExistFriendPanel exist; SearchFriendPanel search; InviteFriendPanel invite; ButtonRadioSwitchPanel[] tabs;
	ConfirmationWindow cw; SendMail mail; RenamePanel rename; Px_HrProfirl profile; GameObject friendsButton, toSearch, send, searchButton, renameButton, yes, no;

	/// <summary>
	/// Overload for bare GameObjects. World.Click takes a Component. The test fails with the
	/// object's name when UICamera.Click reports that the object can't be reached.
	/// </summary>
	static void Click(GameObject go) { Assert.True(UICamera.Click(go), go.name + " can't be reached"); }
	/// <summary>
	/// Returns the server's live record for a player, so it must be read again after the frames in
	/// which a request is answered.
	/// </summary>
	static PlayerInfo P(string pid) { return GameServer.world.Find(pid); }
	/// <summary>
	/// The text of the last toast shown through TextEffect.
	/// </summary>
	static string Notice { get { return TextEffect.instance.label.text; } }
	/// <summary>
	/// The "Mail" child that Rows adds to every row and wires to OnMailButtonClick.
	/// </summary>
	static GameObject MailOf(FriendButt row) { return row.transform.Find("Mail").gameObject; }

	/// <summary>
	/// Adds a UIButton whose onClick calls the named method on target. This gives a click the same
	/// path that an inspector binding in a scene would. It returns go so callers can keep the
	/// button.
	/// </summary>
	static GameObject Wire(GameObject go, MonoBehaviour target, string method)
	{
		go.AddComponent<UIButton>().onClick.Add(new EventDelegate(target, method));
		return go;
	}

	/// <summary>
	/// Gives a list panel a "ScrollView" child with its own UIPanel, then adds n rows under it.
	/// Each row points back to the panel through m_ManagerPanel and has its action buttons wired.
	/// </summary>
	static FriendButt[] Rows(MonoBehaviour panel, int n)
	{
		var sv = BootScene.Child("ScrollView", panel.transform);
		// The three panel classes share the field names myPanel, panelTrans and m_DataScrollView
		// but have no shared type, so the fields are set at runtime through dynamic. A panel
		// without one of these fields throws a RuntimeBinderException here.
		dynamic p = panel;
		p.myPanel = sv.AddComponent<UIPanel>(); p.panelTrans = sv.transform; p.m_DataScrollView = sv;
		var rows = new FriendButt[n];
		for (int i = 0; i < n; i++)
		{
			FriendButt b = rows[i] = BootScene.Child("Row" + i, sv.transform).AddComponent<FriendButt>();
			b.m_ManagerPanel = panel.gameObject;
			// Fill runs before the Wire calls, because those calls read the row's button fields.
			Inspector.Fill(b);
			Wire(b.m_deleteButton, b, "OnDelButtonClick"); Wire(b.m_inviteButton, b, "OnInviteButtonClick");
			Wire(b.m_acceptButton, b, "OnAcceptButtonClick"); Wire(b.m_refuseButton, b, "OnRefuseButtonClick");
			Wire(b.m_cancelButton, b, "OnCancelButtonClick"); Wire(BootScene.Child("Mail", b.transform), b, "OnMailButtonClick");
		}
		return rows;
	}

	/// <summary>Logs in through the recovery form, then builds the social panels into the lobby.</summary>
	void Lobby(string id = Alice, string pass = "alice1")
	{
		// The lobby must exist first, because Social is parented next to PxHUD.
		Recover(id, pass);

		var social = BootScene.Child("Social", PxHUD.instance.transform.parent);
		social.SetActive(false);
		Transform s = social.transform;
		cw = BootScene.Part<ConfirmationWindow>("Confirmation", s);
		yes = BootScene.Child("Yes", cw.window.transform); no = BootScene.Child("No", cw.window.transform);
		// Yes and No answer ConfirmationWindow.Confirm directly, whichever Create call opened the
		// window.
		UIEventListener.Get(yes).onClick = g => ConfirmationWindow.Confirm(true);
		UIEventListener.Get(no).onClick = g => ConfirmationWindow.Confirm(false);
		cw.window.SetActive(false);

		mail = BootScene.Part<SendMail>("SendMail", s);
		send = Wire(BootScene.Child("Send", mail.transform), mail, "Send");
		mail.gameObject.SetActive(false);

		var friends = BootScene.Child("Friends", s);
		friends.SetActive(false);
		exist = BootScene.Child("Exist", friends.transform).AddComponent<ExistFriendPanel>();
		search = BootScene.Child("Search", friends.transform).AddComponent<SearchFriendPanel>();
		invite = BootScene.Child("Invite", friends.transform).AddComponent<InviteFriendPanel>();
		// The friends list gets 8 rows and the other lists get 6. The recycling test fills 10
		// entries so the 8 rows must scroll.
		exist.buttons = Rows(exist, 8); search.buttons = Rows(search, 6); invite.buttons = Rows(invite, 6);
		tabs = new ButtonRadioSwitchPanel[3];
		MonoBehaviour[] panels = { exist, search, invite };
		for (int i = 0; i < 3; i++)
		{
			tabs[i] = BootScene.Child("Tab" + i, friends.transform).AddComponent<ButtonRadioSwitchPanel>();
			// All three tabs share one array as their group, so selecting one tab can switch the
			// others and their panels off.
			tabs[i].panel = panels[i].gameObject; tabs[i].group = tabs;
		}
		// Tab 1 opens the search panel, so ToSearch moves from the friends list to search through
		// this tab.
		exist.m_CahngePageButton = tabs[1];
		// A row's Mail button opens this object. The first test then checks that the friends list
		// is hidden and the receiver is filled in.
		exist.sendMail = mail.gameObject;
		// Fill runs only after the rows and tabs are set on the panels.
		foreach (MonoBehaviour p in panels) Inspector.Fill(p);
		toSearch = Wire(BootScene.Child("ToSearch", exist.transform), exist, "OnToSearchButtonClick");
		searchButton = Wire(BootScene.Child("Go", search.transform), search, "OnSearchButtonClick");
		// Only the friends list is shown when the friends panel first opens.
		search.gameObject.SetActive(false); invite.gameObject.SetActive(false);
		friendsButton = BootScene.Child("FriendsButton", s);
		friendsButton.AddComponent<OpenPanelButton>().panel = friends;

		rename = BootScene.Part<RenamePanel>("Rename", s);
		renameButton = Wire(BootScene.Child("Ok", rename.transform), rename, "Rename");
		rename.gameObject.SetActive(false);
		profile = BootScene.Part<Px_HrProfirl>("Profile", s);
		Wire(profile.fbBindButton, profile, "bindFB"); Wire(profile.gBindButton, profile, "bindG");
		profile.gameObject.SetActive(false);
		social.SetActive(true);
	}

	/// <summary>
	/// Sets the inputs and then calls FixID and FixCoin as the input callbacks would. For example,
	/// "１２３4５６7８９" becomes "123.456.789".
	/// </summary>
	void OpenMail(string id, string subject, string text, string coins)
	{
		OpenPanelButton.Open(mail.gameObject);
		mail.receiverID.value = id; mail.FixID();
		mail.subject.value = subject; mail.message.value = text;
		mail.coin.value = coins; mail.FixCoin();
	}

	[Fact]
	public void FriendsListShowsRowsAndAcceptingChangesBothPlayers()
	{
		// This is set before Lobby so the invite row can show "10 minutes ago".
		P(Dave).lastSeen = GameServer.ServerTime.AddMinutes(-10);
		Lobby();
		Click(friendsButton.GetComponent<OpenPanelButton>());
		// Two frames let the server's list reply arrive and the rows refresh.
		Player.Frame(2);
		FriendButt[] rows = exist.buttons;
		// Chen's incoming request comes first, before the friends.
		Assert.Equal(new[] { "陳小明", "Bob", "ゆき" }, rows.Take(3).Select(r => r.m_nickName.text));
		Assert.All(rows.Skip(3), r => Assert.False(r.gameObject.activeSelf));
		Assert.True(rows[0].m_acceptButton.activeSelf && rows[0].m_refuseButton.activeSelf && !rows[0].m_deleteButton.activeSelf);
		Assert.True(rows[1].m_deleteButton.activeSelf && !rows[1].m_acceptButton.activeSelf);
		Assert.Equal("Last seen: 3 days ago", rows[0].m_cooldown.text);
		Assert.Equal("Last seen: 5 hours ago", rows[1].m_cooldown.text);
		Assert.Equal("Last seen: less than a minute ago", rows[2].m_cooldown.text);
		// Chen has no picture and gets the default portrait. Yuki's picture is named after her
		// Facebook texture.
		Assert.Same(MjFriend.DefaultPortrait, rows[0].m_playerPic.mainTexture);
		Assert.Equal("fb100000000000777", rows[2].m_playerPic.mainTexture.name);

		Click(tabs[2]);
		Assert.False(exist.gameObject.activeSelf);
		Assert.Equal("Dave", invite.buttons[0].m_nickName.text);
		Assert.True(invite.buttons[0].m_cancelButton.activeSelf);
		Assert.Equal("Last seen: 10 minutes ago", invite.buttons[0].m_cooldown.text);
		Click(tabs[0]);

		Click(rows[0].m_acceptButton);
		Player.Frame(2);
		Assert.Contains(Chen, P(Alice).friends); Assert.Contains(Alice, P(Chen).friends);
		Assert.Empty(P(Alice).requestsIn); Assert.Empty(P(Chen).requestsOut);
		Assert.True(rows[2].m_deleteButton.activeSelf && rows[2].gameObject.activeSelf && !rows[0].m_acceptButton.activeSelf);

		// After the accept, row 0 holds Bob, as the mail receiver shows, and Chen has moved behind
		// him.
		Click(MailOf(rows[0]));
		Assert.True(mail.gameObject.activeInHierarchy);
		Assert.False(exist.gameObject.activeInHierarchy);
		Assert.Equal(Bob, mail.receiverID.value);
		NoErrors();
	}

	[Fact]
	public void MailWithCoinsCostsTheFeeAndReachesTheFriend()
	{
		Lobby();
		int mails = P(Bob).mail.Count;
		OpenMail("１２３4５６7８９", "Gift", "For the race", "101");
		Assert.Equal(Bob, mail.receiverID.value);
		Click(send);
		Assert.True(yes.activeInHierarchy);
		// The confirmation price is the coins plus the fee: 101 coins show 107, so Alice pays 6
		// more than Bob gets.
		Assert.Equal("107", cw.priceLabel.text);
		Click(yes);
		Player.Frame(2);
		// The charge appears in three places: the server record, PxSave and the HUD label.
		Assert.Equal(52000 - 107, P(Alice).Stat("coin"));
		Assert.Equal(52000 - 107, (int)PxSave.instance.coin);
		Assert.Equal((52000 - 107).ToString(), PxHUD.instance.m_CoinValue.text);
		MailEntry got = P(Bob).mail.Last();
		Assert.Equal(mails + 1, P(Bob).mail.Count);
		Assert.Equal(("Gift", "For the race", 101, Alice), (got.subject, got.message, got.coin, got.sender));
		Assert.False(mail.gameObject.activeSelf);
		Assert.StartsWith("Mail sent. ID " + got.id, Notice);
		NoErrors();
	}

	[Fact]
	public void RenameStripsBarsCutsTo20AndKeepsTheTitle()
	{
		Lobby();
		OpenPanelButton.Open(rename.gameObject);
		Assert.Equal("Alice", rename.nameInput.value);
		// The bar is stripped, leaving "Alice the Great Racing Champion". The name is then cut to
		// its first 20 characters, "Alice the Great Raci".
		rename.nameInput.value = "Al|ice the Great Racing Champion";
		Click(renameButton);
		Click(yes);
		Player.Frame(2);
		// On the server, the "|TLE00001" title part stays after the new name. PxSave and the HUD
		// show the name without it.
		Assert.Equal("Alice the Great Raci|TLE00001", P(Alice).nick);
		Assert.Equal("Alice the Great Raci", PxSave.instance.playerName);
		Assert.Equal("Alice the Great Raci", PxHUD.instance.m_PlayerName.text);
		Assert.False(rename.gameObject.activeSelf);
		NoErrors();
	}

	[Fact]
	public void BindingFacebookHidesItsButtonAndGives100Coins()
	{
		Lobby();
		OpenPanelButton.Open(profile.gameObject);
		Assert.True(profile.fbBindButton.activeSelf && profile.gBindButton.activeSelf);
		Click(profile.fbBindButton);
		Player.Frame(3);
		Assert.Equal(GameServer.fbUserID, P(Alice).fbID);
		Assert.False(profile.fbBindButton.activeSelf);
		Assert.Equal(52100, P(Alice).Stat("coin"));
		Assert.Equal(52100, (int)PxSave.instance.coin);
		Assert.Equal("Coins received: 100", Notice);
		Click(profile.gBindButton);
		Player.Frame(2);
		Assert.Equal(GameServer.googleUserID, P(Alice).googleID);
		Assert.False(profile.gBindButton.activeSelf);
		Assert.False(Loading.instance.panel.activeSelf);
		NoErrors();
	}

	[Fact]
	public void MailNeedsIdSubjectAndMessageAndCoinsWithTheFee()
	{
		Lobby();
		int mails = P(Bob).mail.Count;
		// Non-digits are dropped ("12a3" becomes "123"), a dot is added after every three digits
		// ("1234" becomes "123.4"), and twelve digits are cut to nine ("123456789012" becomes
		// Bob's ID).
		string[] typed = { "12a3", "1234", "123456789012" }, shown = { "123", "123.4", Bob };
		for (int i = 0; i < 3; i++) { mail.receiverID.value = typed[i]; mail.FixID(); Assert.Equal(shown[i], mail.receiverID.value); }
		mail.coin.value = "-50"; mail.FixCoin();
		// A minus sign is removed rather than the value being rejected.
		Assert.Equal("50", mail.coin.value);
		// An 8-digit ID, an empty subject or an empty message stops the send before any request,
		// so the Loading panel never shows.
		foreach (var (id, subject, text) in new[] { ("12345678", "a", "b"), (Bob, "", "b"), (Bob, "a", "") })
		{
			OpenMail(id, subject, text, "");
			Click(send);
			Assert.False(Loading.instance.panel.activeSelf);
		}
		// The fee makes 49524 coins cost more than 52000. At 49523, the total of 52000 is exactly
		// Alice's balance.
		OpenMail(Bob, "a", "b", "49524");
		Click(send);
		Assert.Equal("You don't have enough coins.", Notice);
		Assert.False(yes.activeInHierarchy);
		mail.coin.value = "49523";
		Click(send);
		Assert.Equal("52000", cw.priceLabel.text);
		Click(no);
		Player.Frame(2);
		Assert.Equal(mails, P(Bob).mail.Count);
		Assert.False(Loading.instance.panel.activeSelf);

		// The server has no player with this ID. The panel stays open and Alice keeps all of her
		// coins.
		OpenMail("999.999.999", "a", "b", "10");
		Click(send);
		Click(yes);
		Player.Frame(2);
		Assert.Equal("The mail could not be sent.", Notice);
		Assert.True(mail.gameObject.activeSelf);
		Assert.Equal(52000, P(Alice).Stat("coin"));
		Assert.Equal(52000, (int)PxSave.instance.coin);
		NoErrors();
	}

	[Fact]
	public void ASecondMailWaits120Seconds()
	{
		Lobby();
		OpenMail(Bob, "a", "b", "");
		Click(send);
		Player.Frame(2);
		Assert.False(mail.gameObject.activeSelf);
		OpenMail(Yuki, "c", "d", "");
		Click(send);
		Assert.Equal("Please wait a moment before sending another mail.", Notice);
		// After 119 seconds the second send is still refused. Only at 120 seconds does it reach
		// Yuki.
		Player.RunSeconds(119);
		Click(send);
		Player.Frame(2);
		Assert.Empty(P(Yuki).mail);
		Player.RunSeconds(1);
		Click(send);
		Player.Frame(2);
		Assert.Single(P(Yuki).mail, m => m.subject == "c");
		Assert.False(mail.gameObject.activeSelf);
		NoErrors();
	}

	[Fact]
	public void RenameAskedFirstAndAnEmptyNameIsPlayer()
	{
		Lobby(Bob, "bob22");
		OpenPanelButton.Open(rename.gameObject);
		rename.nameInput.value = "Robert";
		Click(renameButton);
		// Saying No keeps the old nick but still closes the panel.
		Click(no);
		Player.Frame(2);
		Assert.Equal("Bob", P(Bob).nick);
		Assert.False(rename.gameObject.activeSelf);
		OpenPanelButton.Open(rename.gameObject);
		// Stripping the bars leaves an empty name, which is stored as "Player".
		rename.nameInput.value = "||";
		Click(renameButton);
		Click(yes);
		Player.Frame(2);
		Assert.Equal("Player", P(Bob).nick);
		Assert.Equal("Player", PxHUD.instance.m_PlayerName.text);
		NoErrors();
	}

	[Fact]
	public void FriendActionsChangeBothPlayersLists()
	{
		Lobby();
		Click(friendsButton.GetComponent<OpenPanelButton>());
		FriendButt[] rows = exist.buttons;
		// The refuse button asks for confirmation with the same text as deleting a friend.
		Click(rows[0].m_refuseButton);
		Assert.Equal("Remove this player from your friends?", cw.description.text);
		Click(no);
		Player.Frame(2);
		Assert.Contains(Chen, P(Alice).requestsIn);
		Click(rows[0].m_refuseButton);
		Click(yes);
		Player.Frame(2);
		Assert.Empty(P(Alice).requestsIn); Assert.Empty(P(Chen).requestsOut);
		// With Chen's request gone, Bob moves up into row 0.
		Assert.Equal("Bob", rows[0].m_nickName.text);
		Click(rows[0].m_deleteButton);
		Click(yes);
		Player.Frame(2);
		Assert.DoesNotContain(Bob, P(Alice).friends); Assert.DoesNotContain(Alice, P(Bob).friends);
		// After Bob is removed, only Yuki is left, so row 1 is hidden.
		Assert.False(rows[1].gameObject.activeSelf);

		Click(tabs[2]);
		Click(invite.buttons[0].m_cancelButton);
		Player.Frame(2);
		Assert.Empty(P(Alice).requestsOut); Assert.Empty(P(Dave).requestsIn);
		Assert.True(invite.m_emptyDataMessage.activeSelf);

		Click(tabs[0]);
		Click(toSearch);
		Assert.True(search.gameObject.activeSelf && !exist.gameObject.activeSelf);
		// Full-width digits are accepted in the search field just as in the mail ID.
		search.m_SearchInput.value = "４５６.７８９.１２３";
		Click(searchButton);
		Player.Frame(2);
		Assert.Equal("Dave", search.buttons[0].m_nickName.text);
		Assert.False(search.buttons[1].gameObject.activeSelf);
		Click(search.buttons[0].m_inviteButton);
		Player.Frame(2);
		Assert.Contains(Dave, P(Alice).requestsOut); Assert.Contains(Alice, P(Dave).requestsIn);
		// Once Dave has been invited, the search results are empty and the empty message shows.
		Assert.True(search.m_emptyDataMessage.activeSelf);
		search.m_SearchInput.value = "";
		Click(searchButton);
		Player.Frame(2);
		// An empty search hides the whole scroll view instead of listing anything.
		Assert.False(search.m_DataScrollView.activeSelf);
		NoErrors();
	}

	[Fact]
	public void FriendRowsAreRecycledAsTheListScrolls()
	{
		// This adds seven friends, "700.000.000" to "700.000.006". With Bob, Yuki and Chen's
		// request, Alice's list has 10 entries for the 8 rows.
		for (int i = 0; i < 7; i++)
		{
			var f = new PlayerInfo { pid = "700.000.00" + i, nick = "F" + i, lastSeen = GameServer.ServerTime };
			GameServer.world.players.Add(f);
			f.friends.Add(Alice); P(Alice).friends.Add(f.pid);
		}
		Lobby();
		Click(friendsButton.GetComponent<OpenPanelButton>());
		Transform view = exist.panelTrans;
		view.localPosition = new Vector3(0, 170, 0);
		Player.Frame();
		Assert.Equal("Bob", exist.buttons[0].m_nickName.text);
		// After one frame, the view moves back from 170 to 80 and the clip offset is at 90. Row 0
		// has advanced one entry, from Chen to Bob.
		Assert.Equal(80f, view.localPosition.y, 3);
		Assert.Equal(90f, exist.myPanel.clipOffset.y, 3);
		for (int i = 0; i < 3; i++) { view.localPosition = new Vector3(0, 170, 0); Player.Frame(); }
		// Further scrolling stops when the last entry (F6) is in row 7. Row 0 then holds entry 2,
		// Yuki, so with 10 entries and 8 rows the shift is at most two.
		Assert.Equal("F6", exist.buttons[7].m_nickName.text);
		Assert.Equal("ゆき", exist.buttons[0].m_nickName.text);
		view.localPosition = new Vector3(0, 40, 0);
		Player.Frame();
		// Scrolling back to 40 returns the shift to one entry.
		Assert.Equal("Bob", exist.buttons[0].m_nickName.text);
		NoErrors();
	}

	[Fact]
	public void ProfileHidesBoundButtonsAndAFailedBindKeepsIt()
	{
		P(Bob).googleID = GameServer.googleUserID;
		Lobby(Yuki, "yuki44");
		OpenPanelButton.Open(profile.gameObject);
		// Yuki is already bound to Facebook, so that button is hidden as soon as the panel opens.
		Assert.False(profile.fbBindButton.activeSelf);
		Assert.True(profile.gBindButton.activeSelf);
		Assert.Equal("fb100000000000777", profile.profilePic.mainTexture.name);
		Click(profile.gBindButton);
		Player.Frame(2);
		Assert.True(profile.gBindButton.activeSelf);
		Assert.Equal("", P(Yuki).googleID);
		Assert.False(Loading.instance.panel.activeSelf);
		NoErrors();
	}
}
