/*
 * Builds the slot lobby under an inactive root and plays a short session through it. Build adds
 * SlotGameContorl and lets Inspector.Fill give it its menus. It then makes by hand the parts that
 * need counts or links: item rows, loop-scroll lists with their row pools, tab buttons with their
 * pages, and digit sprites. Only after that does it wire each UI_ menu, hide the controller's
 * direct children and activate the root. Run clicks start, machine 2 and its rooms, printing each
 * state through Show.
 */
using System;
using UnityEngine;

/// <summary>
/// The host's part for the slot lobby scene: SlotGameContorl with each menu, their rows, loop
/// scrolls, tab buttons and digit sprites, wired as the inspector would. Every menu starts hidden;
/// the controller's Start shows the login screen.
/// </summary>
public static class SlotScene
{
	/// <summary>Rows in each loop scroll's pool, and their height.</summary>
	public const int Rows = 5;
	public const float RowSize = 100f;

	public static SlotGameContorl Build()
	{
		var root = new GameObject("SlotRoot");
		// Inactive while building, so nothing under it starts before its fields are set.
		root.SetActive(false);
		SlotGameContorl game = BootScene.Child("SlotGame", root.transform).AddComponent<SlotGameContorl>();
		// Every menu used below, such as m_MachineMenu and m_ShopMenu, comes from this call, so it
		// must run first.
		Inspector.Fill(game);
		Transform t;

		game.m_MachineMenu.m_Item = Items<MachineItem>(game.m_MachineMenu.transform, "Machine", 10);
		game.m_GameRoom.m_Item = Items<GameRoomItem>(game.m_GameRoom.transform, "Room", 4);
		for (int i = 0; i < 4; i++) game.m_GameRoom.m_Item[i].m_RoomLevel = i + 1;

		UI_ShopMenu shop = game.m_ShopMenu;
		GameObject stones = BootScene.Child("StonePage", shop.transform), coins = BootScene.Child("CoinPage", shop.transform);
		shop.m_BuyStoneItem = Items<ShopItem>(stones.transform, "Stone", 3);
		shop.m_BuyCoinItem = Items<ShopItem>(coins.transform, "Coin", 3);
		for (int i = 0; i < 3; i++)
		{
			// Stone rows cost 150, 300 and 450 for counts of 50, 100 and 150. Coin rows cost 10,
			// 20 and 30 for 500000, 1000000 and 1500000. Their keys run stone0 to stone2 and coin0
			// to coin2.
			Price(shop.m_BuyStoneItem[i], (i + 1) * 150, (i + 1) * 50, "stone" + i);
			Price(shop.m_BuyCoinItem[i], (i + 1) * 10, (i + 1) * 500000, "coin" + i);
		}
		// Tab 0 lights the stone page, so the shop opens on stones with the coin page hidden.
		Tabs(shop, stones, coins);

		UI_MissionMenu mission = game.m_MissionMenu;
		GameObject daily = BootScene.Child("DailyPage", mission.transform), trophy = BootScene.Child("TrophyPage", mission.transform);
		mission.m_DailyItem = List<MissionItem>(daily.transform, "Daily", out mission.m_DailyLoopScroll);
		mission.m_TrophyItem = List<MissionItem>(trophy.transform, "Trophy", out mission.m_TrophyLoopScroll);
		Tabs(mission, daily, trophy);

		UI_MailMenu mail = game.m_MailMenu;
		mail.m_MailItem = List<MailTitleItem>(mail.transform, "Mail", out mail.m_MailLoopScroll);

		UI_FriendMenu friend = game.m_FriendMenu;
		GameObject[] tabs = new GameObject[4];
		string[] names = { "Exist", "Search", "Require", "Response" };
		// Each of these four objects holds its tab's parts and is the page that tab's button
		// shows.
		for (int i = 0; i < 4; i++) tabs[i] = BootScene.Child(names[i] + "Tab", friend.transform);
		t = tabs[0].transform;
		friend.m_ExistFriendPage = BootScene.Child("ExistFriendPage", t);
		friend.m_NoFriendPage = BootScene.Child("NoFriendPage", t);
		// The list sits inside its page, so hiding the page hides the rows too. The search tab has
		// no page pair and holds its list directly.
		friend.m_ExistItem = List<FriendExistItem>(friend.m_ExistFriendPage.transform, "Exist", out friend.m_ExistLoopScroll);
		t = tabs[1].transform;
		friend.m_SearchItem = List<FriendSearchItem>(t, "Search", out friend.m_SearchLoopScroll);
		friend.m_SeachInput = BootScene.Child("SeachInput", t).AddComponent<UIInput>();
		friend.m_NormalSeachButton = BootScene.Child("NormalSeachButton", t);
		friend.m_ExSeachButton = BootScene.Child("ExSeachButton", t);
		t = tabs[2].transform;
		friend.m_RequireFriendPage = BootScene.Child("RequireFriendPage", t);
		friend.m_NoRequirePage = BootScene.Child("NoRequirePage", t);
		friend.m_RequireItem = List<FriendRequireItem>(friend.m_RequireFriendPage.transform, "Require", out friend.m_RequireLoopScroll);
		t = tabs[3].transform;
		friend.m_ResponseFriendPage = BootScene.Child("ResponseFriendPage", t);
		friend.m_NoResponsePage = BootScene.Child("NoResponsePage", t);
		friend.m_ResponseItem = List<FriendResponseItem>(friend.m_ResponseFriendPage.transform, "Response", out friend.m_ResponseLoopScroll);
		// The lists show their empty page until the menu fills them.
		friend.m_ExistFriendPage.SetActive(false);
		friend.m_RequireFriendPage.SetActive(false);
		friend.m_ResponseFriendPage.SetActive(false);
		// The tabs array doubles as the page list, so the Exist tab starts shown and the other
		// three start hidden.
		Tabs(friend, tabs);

		UI_LadderMenu ladder = game.m_LadderMenu;
		GameObject highest = BootScene.Child("HighestPage", ladder.transform), total = BootScene.Child("TotalPage", ladder.transform);
		ladder.m_HighestItem = List<LadderItem>(highest.transform, "Highest", out ladder.m_HighestLoopScroll);
		ladder.m_TotalItem = List<LadderItem>(total.transform, "Total", out ladder.m_TotalLoopScroll);
		ladder.m_SelfItem = Items<LadderItem>(ladder.transform, "Self", 1)[0];
		Tabs(ladder, highest, total);

		game.m_CheckWin.m_WinLevel = new GameObject[3];
		for (int i = 0; i < 3; i++) game.m_CheckWin.m_WinLevel[i] = BootScene.Child("WinLevel" + i, game.m_CheckWin.transform);

		// Messages last 2 seconds, and the curve is a straight line from (0, 0) to (1, 1).
		game.m_FloatMessage.m_MaxTime = 2f;
		game.m_FloatMessage.m_Curve = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(1f, 1f));

		// The rest of each menu's parts (labels, buttons, inputs, switches) and their digit sprites.
		foreach (Component menu in game.GetComponentsInChildren<Component>(true))
		{
			string type = menu.GetType().Name;
			// The search includes inactive objects. Only components whose type name starts with
			// UI_ and that sit directly under the controller are wired here.
			if (type.StartsWith("UI_") && menu.transform.parent == game.transform) Wire(menu);
		}
		// A second pass, after all wiring, hides each direct child of the controller. A child with
		// several components is hidden once per component, with the same result.
		foreach (Component menu in game.GetComponentsInChildren<Component>(true))
			if (menu.transform.parent == game.transform) menu.gameObject.SetActive(false);

		root.SetActive(true);
		return game;
	}

	/// <summary>Fills c's remaining parts, giving each SpriteNumber among them its digit sprites.</summary>
	static void Wire(Component c)
	{
		Inspector.Fill(c);
		// GetFields without flags lists only public instance fields. A SpriteNumber whose m_Number
		// already has entries is left alone, and the check needs Fill to have set both the field
		// and its array.
		foreach (System.Reflection.FieldInfo f in c.GetType().GetFields())
			if (f.FieldType == typeof(SpriteNumber) && ((SpriteNumber)f.GetValue(c)).m_Number.Length == 0) Digits((SpriteNumber)f.GetValue(c));
	}

	/// <summary>Twelve digit sprites (ones first) and three group dots, laid out by a grid.</summary>
	static void Digits(SpriteNumber n)
	{
		n.m_HeadText = "Num_";
		n.m_Number = new UISprite[12];
		for (int i = 0; i < n.m_Number.Length; i++) n.m_Number[i] = BootScene.Child("Digit" + i, n.transform).AddComponent<UISprite>();
		n.m_Dot = new GameObject[3];
		for (int i = 0; i < n.m_Dot.Length; i++) n.m_Dot[i] = BootScene.Child("Dot" + i, n.transform);
		// The grid sits on the number's own object, whose children are the digits and dots.
		n.m_Grid = n.gameObject.AddComponent<UIGrid>();
	}

	static T[] Items<T>(Transform parent, string name, int count) where T : Component
	{
		var items = new T[count];
		for (int i = 0; i < count; i++)
		{
			// Rows are named name plus index, e.g. Machine0 to Machine9, and each is wired as it
			// is made.
			items[i] = BootScene.Child(name + i, parent).AddComponent<T>();
			Wire(items[i]);
		}
		return items;
	}

	/// <summary>A loop scroll on its own clipped, vertically scrolled panel, its pool of rows inside.</summary>
	static T[] List<T>(Transform parent, string name, out LoopScroll loop) where T : Component
	{
		// The panel is named name plus "List", e.g. DailyList, and carries the loop scroll, the
		// UIPanel and the scroll view together.
		GameObject panel = BootScene.Child(name + "List", parent);
		loop = panel.AddComponent<LoopScroll>();
		loop.m_Panel = panel.AddComponent<UIPanel>();
		panel.AddComponent<UIScrollView>().movement = UIScrollView.Movement.Vertical;
		loop.m_itemSize = RowSize;
		T[] rows = Items<T>(panel.transform, name, Rows);
		loop.m_ItemList = Array.ConvertAll(rows, r => r.transform);
		return rows;
	}

	/// <summary>One tab button per page: its lit sprite and page show when on, its plain sprite when off. Tab 0 starts on.</summary>
	static void Tabs(UI_FloatMenu menu, params GameObject[] pages)
	{
		menu.m_TabButton = new TabSwitchButton[pages.Length];
		for (int i = 0; i < pages.Length; i++)
		{
			TabSwitchButton tab = BootScene.Child("Tab" + i, menu.transform).AddComponent<TabSwitchButton>();
			tab.m_Index = i;
			// m_Active holds the tab's Lit sprite and its page. For the shop, Tab0 shows Lit and
			// StonePage, while Tab1 shows only Plain, with CoinPage hidden.
			tab.m_Active = new[] { BootScene.Child("Lit", tab.transform), pages[i] };
			tab.m_Inactive = new[] { BootScene.Child("Plain", tab.transform) };
			GoUtil.SetActive(tab.m_Active, i == 0);
			GoUtil.SetActive(tab.m_Inactive, i != 0);
			menu.m_TabButton[i] = tab;
		}
	}

	static void Price(ShopItem item, int cost, int count, string key)
	{
		item.m_Cost = cost;
		item.m_GetCount = count;
		item.m_Key = key;
	}

	static void Show(string what, params object[] values)
	{
		// The label is padded to 9 characters, so Show("login", "a", "b") prints "login    : a |
		// b".
		Console.WriteLine(what.PadRight(9) + ": " + string.Join(" | ", values));
	}

	static string Shown(Component c) { return c.gameObject.activeInHierarchy ? "shown" : "hidden"; }

	static string Message(SlotGameContorl game)
	{
		return game.m_FloatMessage.gameObject.activeSelf ? game.m_FloatMessage.m_Message.text : "(none)";
	}

	/// <summary>Builds the scene, runs Start, then the player starts, opens a machine's rooms and enters one.</summary>
	public static int Run()
	{
		Player.Reset();
		SlotGameContorl game = Build();
		// Two frames let the newly activated scene run Start before anything is read.
		Player.Frame(2);
		Show("login", "ID " + game.m_LoginBG.m_PlayID.text, "start menu " + Shown(game.m_StartMenu),
			"music " + game.m_SystemMenu.m_IsMusicOn, "sound " + game.m_SystemMenu.m_IsSoundOn, "language " + game.m_SystemMenu.m_NowLang);

		UICamera.Click(game.m_StartMenu.m_StartButton);
		Player.Frame();
		Show("lobby", "login " + Shown(game.m_LoginBG), "background " + (game.m_LobbyBG.activeSelf ? "shown" : "hidden"),
			"player bar " + Shown(game.m_LobbyPlayer), "machines " + Shown(game.m_MachineMenu), "lobby menu " + Shown(game.m_LobbyMenu));
		foreach (MachineItem m in game.m_MachineMenu.m_Item)
			Show(m.name, "level " + m.m_level.text, m.m_LockRoot.activeSelf ? "locked" : m.m_CloseRoot.activeSelf ? "closed" : "open");

		UICamera.Click(game.m_MachineMenu.m_Item[2].gameObject);
		Player.Frame();
		Show("rooms", Shown(game.m_GameRoom), "topic " + game.m_GameRoom.m_Topic.spriteName);
		foreach (GameRoomItem r in game.m_GameRoom.m_Item)
			Show(r.name, "pay " + r.m_Pay.text, "bet " + r.m_MiniBet.text + "-" + r.m_MaxBet.text, r.m_ReqLevel.text,
				r.m_LockRoot.activeSelf ? "locked" : "unlocked", r.m_Recommend.activeSelf ? "recommended" : "");

		UICamera.Click(game.m_GameRoom.m_Item[0].m_RoomButton);
		Player.Frame();
		Show("enter", "rooms " + Shown(game.m_GameRoom), "message " + Message(game));

		UICamera.Click(game.m_MachineMenu.m_Item[2].gameObject);
		// Both clicks come with no frame between them. Room2 has level 3, and the next line reads
		// its unlock panel.
		UICamera.Click(game.m_GameRoom.m_Item[2].m_RoomButton);
		Show("locked", "unlock " + Shown(game.m_RoomUnlock), "cost " + game.m_RoomUnlock.m_Cost.text);
		UICamera.Click(game.m_RoomUnlock.m_CheckButton);
		Player.Frame();
		Show("unlock", "unlock " + Shown(game.m_RoomUnlock), "message " + Message(game));
		// Three seconds is past the 2-second m_MaxTime set in Build.
		Player.RunSeconds(3f);
		Show("later", "message " + Message(game));

		foreach (string e in Player.errors) Console.WriteLine("error: " + e);
		return Player.errors.Count == 0 ? 0 : 1;
	}
}
