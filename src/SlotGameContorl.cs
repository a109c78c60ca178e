/*
 * Drives the slot game's front-end UI. Start wires every button, list and dialog callback through
 * InitUI and then shows the login screen. After that, each handler opens or closes panels, or
 * shows a float message. Menus opened from the lobby player bar and the system menu share one
 * slot, m_NowMenu, so opening one closes the previously tracked one, while the mission, mail,
 * friend and ladder menus open without touching it. Recycling scroll lists call back with a pooled
 * slot index and a logical row index; handlers fill rows inside a fixed count and hide the rest.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

/// <summary>
/// Its public fields are panel references assigned in the Unity inspector, and the Header
/// attributes only group them there. Handlers dereference these without null checks, so each one
/// must be set before Start runs.
/// </summary>
public class SlotGameContorl : MonoBehaviour
{
    [Header("Top")]
    public UI_LoginBG               m_LoginBG;
    public UI_StartMenu             m_StartMenu;
    /// <summary>
    /// Lobby background, a plain GameObject, so OnStartLoginClick switches it on with SetActive
    /// instead of an OpenUI call.
    /// </summary>
    public GameObject               m_LobbyBG;//大廳背景
    public UI_LobbyPlayer           m_LobbyPlayer;
    [Header("Down")]
    public UI_MachineMenu           m_MachineMenu;
    public UI_LobbyMenu             m_LobbyMenu;
    public UI_GameRoom              m_GameRoom;
    [Header("Left")]
    public UI_AccInfo               m_AccInfo;
    public UI_ShopMenu              m_ShopMenu;
    public UI_MissionMenu           m_MissionMenu;
    public UI_MailMenu              m_MailMenu;
    [Header("Right")]
    public UI_SystemMenu            m_SystemMenu;
    public UI_FriendMenu            m_FriendMenu;
    public UI_LadderMenu            m_LadderMenu;
    public UI_RuleMenu              m_RuleMenu;
    public UI_InquaryMenu           m_InquaryMenu;
    public UI_FloatMenu             m_CreditMenu;
    [Header("Float")]
    public UI_MachineUnlock         m_MachineUnlock;
    public UI_SpinUnlock            m_SpinUnlock;
    public UI_BetUnlock             m_BetUnlock;
    public UI_CheckDelMail          m_CheckDelMail;
    public UI_CheckBuyCoin          m_CheckBuyCoin;
    public UI_PrintMCode            m_PrintMCode;
    /// <summary>
    /// Same panel type as m_PrintMCode but a separate instance; this one receives the print button
    /// listener in InitUI and is filled by OnShowAccClick.
    /// </summary>
    public UI_PrintMCode            m_ShowMCode;
    public UI_RoomUnlock            m_RoomUnlock;
    public UI_LogoutAcc             m_LogoutAcc;
    public UI_ResetPlayerName       m_ResetPlayerName;
    public UI_CheckWin              m_CheckWin;
    public UI_FloatMessage          m_FloatMessage;

    /// <summary>
    /// Panel currently holding the shared menu slot, null until the first tracked menu opens. Each
    /// handler that assigns it first closes the previous value, so this class leaves at most one
    /// tracked menu open. UI_ShopMenu, UI_AccInfo, UI_SystemMenu and UI_InquaryMenu are assigned
    /// here, so they convert to UI_FloatMenu.
    /// </summary>
    private UI_FloatMenu    m_NowMenu;//當前使用的遊戲內功能選單
    /// <summary>
    /// Unity calls this once before the first frame; listeners are bound first so the start button
    /// already responds when the start menu appears.
    /// </summary>
    void Start()
    {
        InitUI();

		m_LoginBG.SetID ("AAA.BBB.CCC");
		m_LoginBG.OpenUI ();
        m_StartMenu.OpenUI();
        // Initial display states; the music, sound and language switch handlers later read the
        // menu's current values to pick the next one.
        m_SystemMenu.SetMusicDisplay(true);
        m_SystemMenu.SetSoundDisplay(true);
        m_SystemMenu.SetLangDisplay(LangType.Tw);
    }

    /// <summary>
    /// Binds handlers to buttons, list items and dialogs once. Plain = assignment to
    /// UIEventListener.onClick replaces whatever handler that button already had, so these buttons
    /// react only through this class.
    /// </summary>
    private void InitUI()
    {
        //按鈕Event
        UIEventListener.Get(m_StartMenu.m_StartButton).onClick = OnStartLoginClick;
        UIEventListener.Get(m_LobbyPlayer.m_AccInfoButton).onClick = OnAccInfoClick;
        // Stone and shop buttons share OnShopClick, as do the shop buttons on the account panel
        // and lobby menu.
        UIEventListener.Get(m_LobbyPlayer.m_StoneButton).onClick = OnShopClick;
        UIEventListener.Get(m_LobbyPlayer.m_ShopButton).onClick = OnShopClick;
        UIEventListener.Get(m_LobbyPlayer.m_MissionButton).onClick = OnMissionClick;
        UIEventListener.Get(m_LobbyPlayer.m_MailButton).onClick = OnMailClick;
        UIEventListener.Get(m_LobbyPlayer.m_SettingButton).onClick = OnSettingClick;
        UIEventListener.Get(m_LobbyPlayer.m_FriendButton).onClick = OnFriendClick;
        UIEventListener.Get(m_LobbyPlayer.m_LobbyButton).onClick = OnBackToLobbyClick;

        UIEventListener.Get(m_AccInfo.m_RenameButton).onClick = OnRenameClick;
        UIEventListener.Get(m_AccInfo.m_StoneButton).onClick = OnShopClick;
        UIEventListener.Get(m_AccInfo.m_GpBindButton).onClick = OnGpBindClick;
        UIEventListener.Get(m_AccInfo.m_FbBindButton).onClick = OnFbBindClick;
        UIEventListener.Get(m_AccInfo.m_ShowAccButton).onClick = OnShowAccClick;
        UIEventListener.Get(m_AccInfo.m_LogoutButton).onClick = OnWantLogoutClick;

        UIEventListener.Get(m_LobbyMenu.m_EarnStoneButton).onClick = OnEarnStoneClick;
        UIEventListener.Get(m_LobbyMenu.m_ShopButton).onClick = OnShopClick;
        UIEventListener.Get(m_LobbyMenu.m_LadderButton).onClick = OnLadderClick;

        //機台房間功能
        m_GameRoom.Init();
        // Each room item gets OnGameRoomClick, which receives that item's machine, level and lock
        // flag when clicked.
        for (int i = 0; i < m_GameRoom.m_Item.Length; i++)
        {
            m_GameRoom.m_Item[i].Init(OnGameRoomClick);
        }

        //玩家資訊
        m_AccInfo.Init();

        //選單功能
        m_ShopMenu.Init();
        // Stone and coin items take different routes: stone purchases go straight to
        // OnBuyStoneClick, while coin purchases first open the m_CheckBuyCoin confirmation.
        for (int i = 0; i < m_ShopMenu.m_BuyStoneItem.Length; i++)
        {
            m_ShopMenu.m_BuyStoneItem[i].Init(OnBuyStoneClick);
        }
        for(int i = 0; i < m_ShopMenu.m_BuyCoinItem.Length; i++)
        {
            m_ShopMenu.m_BuyCoinItem[i].Init(OnBuyCoinClick);
        }

        //任務功能
        m_MissionMenu.Init();
        // The loop scrolls call these each time a pooled row is repositioned, so row content is
        // rebuilt while scrolling rather than created per entry.
        m_MissionMenu.m_DailyLoopScroll.onRepositionItem = OnDailyMissionItemShow;
        m_MissionMenu.m_TrophyLoopScroll.onRepositionItem = OnTrophyMissionItemShow;
        for (int i = 0;i < m_MissionMenu.m_DailyItem.Length;i++)
        {
            m_MissionMenu.m_DailyItem[i].Init(OnDailyMissionItemClick);
        }
        for (int i = 0; i < m_MissionMenu.m_DailyItem.Length; i++)
        {
            m_MissionMenu.m_DailyItem[i].Init(OnDailyMissionItemClick);
        }
        for (int i = 0; i < m_MissionMenu.m_TrophyItem.Length; i++)
        {
            m_MissionMenu.m_TrophyItem[i].Init(OnTrophyMissionItemClick);
        }

        //信箱功能
        m_MailMenu.Init(OnMailDelClick, OnMailReceiveClick, OnMailWebPageClick);
        m_MailMenu.m_MailLoopScroll.onRepositionItem = OnMailTitleItemShow;
        for (int i = 0; i < m_MailMenu.m_MailItem.Length; i++)
        {
            m_MailMenu.m_MailItem[i].Init(OnMailTitleClick);
        }

        //系統選單功能
        m_SystemMenu.Init();
        // += adds these handlers next to any already on the music and sound buttons, whereas the
        // other system buttons use = and replace theirs.
        UIEventListener.Get(m_SystemMenu.m_MusicButton).onClick += OnMusicSwitchClick;
        UIEventListener.Get(m_SystemMenu.m_SoundButton).onClick += OnSoundSwitchClick;
        UIEventListener.Get(m_SystemMenu.m_LangButton).onClick = OnLangSwitchClick;
        UIEventListener.Get(m_SystemMenu.m_InquiryButton).onClick = OnInquiryClick;
        UIEventListener.Get(m_SystemMenu.m_CreditButton).onClick = OnCreditClick;
        UIEventListener.Get(m_SystemMenu.m_HomePageButton).onClick = OnHomePageClick;
        UIEventListener.Get(m_SystemMenu.m_FbPageButton).onClick = OnFbPageClick;
        UIEventListener.Get(m_SystemMenu.m_GpPageButton).onClick = OnGpPageClick;

        //好友功能
        m_FriendMenu.Init();
        m_FriendMenu.m_ExistLoopScroll.onRepositionItem = OnFriendExistItemShow;
        m_FriendMenu.m_SearchLoopScroll.onRepositionItem = OnFriendSearchItemShow;
        m_FriendMenu.m_RequireLoopScroll.onRepositionItem = OnFriendRequireItemShow;
        m_FriendMenu.m_ResponseLoopScroll.onRepositionItem = OnFriendResponseItemShow;
        // Each friend list gets its own action: existing friends delete, search results request,
        // sent requests cancel, received requests agree.
        for (int i = 0;i < m_FriendMenu.m_ExistItem.Length;i++)
        {
            m_FriendMenu.m_ExistItem[i].Init(OnDelExistFriendClick);
        }
        for (int i = 0; i < m_FriendMenu.m_SearchItem.Length; i++)
        {
            m_FriendMenu.m_SearchItem[i].Init(OnRequireFriendClick);
        }
        for (int i = 0; i < m_FriendMenu.m_RequireItem.Length; i++)
        {
            m_FriendMenu.m_RequireItem[i].Init(OnCancelFriendClick);
        }
        for (int i = 0; i < m_FriendMenu.m_ResponseItem.Length; i++)
        {
            m_FriendMenu.m_ResponseItem[i].Init(OnAgreeFriendClick);
        }
        m_FriendMenu.d_OnTabOpen = OnFriendTabOpen;
        UIEventListener.Get(m_FriendMenu.m_JumpToSeachButton).onClick = OnJumpToSeachFriendClick;
        UIEventListener.Get(m_FriendMenu.m_NormalSeachButton).onClick = OnNormalSeachFriendClick;
        UIEventListener.Get(m_FriendMenu.m_ExSeachButton).onClick = OnExSeachFriendClick;
        UIEventListener.Get(m_FriendMenu.m_FbInviteButton).onClick = OnFbInviteClick;
        UIEventListener.Get(m_FriendMenu.m_FbShareButton).onClick = OnFbShareClick;

        //天梯功能
        m_LadderMenu.Init();
        m_LadderMenu.m_HighestLoopScroll.onRepositionItem = OnLadderHighestItemShow;
        m_LadderMenu.m_TotalLoopScroll.onRepositionItem = OnLadderTotalItemShow;
        m_LadderMenu.d_OnTabOpen = OnLadderTabOpen;

        //浮動視窗功能
        m_ResetPlayerName.Init(OnWantChangeName);
        m_ShowMCode.Init();
        UIEventListener.Get(m_ShowMCode.m_PrintButton).onClick = OnPrintClick;
        m_MachineUnlock.Init();
        m_SpinUnlock.Init();
        m_BetUnlock.Init();
        m_CheckDelMail.Init();
        m_CheckBuyCoin.Init(OnBuyCoinDoubleCheck);
        m_PrintMCode.Init();
        m_RoomUnlock.Init(OnRoomUnlockDoubleCheck);
        m_LogoutAcc.Init();
        UIEventListener.Get(m_LogoutAcc.m_CheckButton).onClick = OnCheckLogoutClick;
        m_CheckWin.Init();
        m_InquaryMenu.Init(OnSenInquiryMessage);
        m_CreditMenu.Init();
    }
    /// <summary>
    /// 發送提問訊息
    /// </summary>
    /// <param name="i_text"></param>
    private void OnSenInquiryMessage(string i_text)
    {
        // Hands the entered text straight back to the inquiry menu.
        m_InquaryMenu.WriteMessage(i_text);
    }
    /// <summary>
    /// 郵差刪除訊息
    /// </summary>
    /// <param name="i_key"></param>
    private void OnMailDelClick(string i_key)
    {
        Debug.Log("OnMailDelClick key = " + i_key);
    }
    /// <summary>
    /// 郵差領取
    /// </summary>
    /// <param name="i_key"></param>
    private void OnMailReceiveClick(string i_key)
    {
        Debug.Log("OnMailReceiveClick key = " + i_key);
    }

    /// <summary>
    /// 開啟http網站
    /// </summary>
    /// <param name="i_url"></param>
    private void OnMailWebPageClick(string i_url)
    {
        Debug.Log("Open Web Page Url = " + i_url);
    }
    /// <summary>
    /// 雙重確認要開啟該房間後的動作
    /// </summary>
    /// <param name="i_machine"></param>
    /// <param name="i_level"></param>
    private void OnRoomUnlockDoubleCheck(int i_machine,int i_level)
    {
        // Runs when the room unlock dialog confirms: closes it, then reports the machine and level
        // that OnGameRoomClick passed to it.
        m_RoomUnlock.CloseUI();
        m_FloatMessage.OpenUI("UnlockGameRoom , Machine = " + i_machine + " , Level = " + i_level);
    }
    /// <summary>
    /// 購買幣的雙重確認
    /// </summary>
    /// <param name="i_cost"></param>
    /// <param name="i_count"></param>
    /// <param name="i_key"></param>
    private void OnBuyCoinDoubleCheck(int i_cost, int i_count, string i_key)
    {
        // Confirmation callback from m_CheckBuyCoin, receiving the cost, count and key that
        // OnBuyCoinClick gave to OpenUI; only the key is reported before the dialog closes.
        m_FloatMessage.OpenUI("OnBuyCoinDoubleCheck , key = " + i_key);
        m_CheckBuyCoin.CloseUI();
    }
    /// <summary>
    /// 好友切分頁的時候呼叫的行為
    /// </summary>
    /// <param name="i_tab"></param>
    private void OnFriendTabOpen(int i_tab)
    {
        // Tab 0 shows the existing-friends page and hides its empty page, 2 does the same for sent
        // requests, 3 for received requests; any other index, including 1, changes nothing here.
        if (i_tab == 0)
        {
            m_FriendMenu.m_ExistFriendPage.SetActive(true);
            m_FriendMenu.m_NoFriendPage.SetActive(false);
        }
        else if (i_tab == 2)
        {
            m_FriendMenu.m_RequireFriendPage.SetActive(true);
            m_FriendMenu.m_NoRequirePage.SetActive(false);
        }
        else if (i_tab == 3)
        {
            m_FriendMenu.m_ResponseFriendPage.SetActive(true);
            m_FriendMenu.m_NoResponsePage.SetActive(false);
        }
    }
    /// <summary>
    /// 檢查每台機台目前是否開啟
    /// </summary>
    private void CheckMachineState()
    {
        // Fills machine items 0 through 9, all Open and wired to OnSlotMachineClick, so
        // m_MachineMenu.m_Item needs at least ten entries. OnStartLoginClick calls this before
        // opening the machine menu.
        m_MachineMenu.m_Item[0].SetItem(0, 10, MachineState.Open, OnSlotMachineClick);
        m_MachineMenu.m_Item[1].SetItem(1, 11, MachineState.Open, OnSlotMachineClick);
        m_MachineMenu.m_Item[2].SetItem(2, 22, MachineState.Open, OnSlotMachineClick);
        m_MachineMenu.m_Item[3].SetItem(3, 33, MachineState.Open, OnSlotMachineClick);
        m_MachineMenu.m_Item[4].SetItem(4, 44, MachineState.Open, OnSlotMachineClick);
        m_MachineMenu.m_Item[5].SetItem(5, 55, MachineState.Open, OnSlotMachineClick);
        m_MachineMenu.m_Item[6].SetItem(6, 66, MachineState.Open, OnSlotMachineClick);
        m_MachineMenu.m_Item[7].SetItem(7, 77, MachineState.Open, OnSlotMachineClick);
        m_MachineMenu.m_Item[8].SetItem(8, 88, MachineState.Open, OnSlotMachineClick);
        m_MachineMenu.m_Item[9].SetItem(9, 99, MachineState.Open, OnSlotMachineClick);
    }
    /// <summary>
    /// 切換天梯，最高或是歷史角的時候，設定的自己的玩家角落
    /// </summary>
    /// <param name="i_tab"></param>
    private void OnLadderTabOpen(int i_tab)
    {
        // Tabs 0 and 1 each write a fixed row into the ladder's self item; other indexes leave it
        // unchanged.
        if (i_tab == 0)
        {
            m_LadderMenu.m_SelfItem.SetItem(9527, null, 78,"Highest Self Play", 667533967);
        }
        else if(i_tab == 1)
        {
            m_LadderMenu.m_SelfItem.SetItem(7259, null, 87, "Total Self Play", 90800449);
        }
    }
    /// <summary>
    /// 購買遊戲幣
    /// </summary>
    /// <param name="i_cost"></param>
    /// <param name="count"></param>
    /// <param name="i_key"></param>
    private void OnBuyStoneClick(int i_cost, int count, string i_key)
    {
        // Logs the key with no confirmation step, unlike coin purchases.
        Debug.Log("OnBuyStoneClick , Key = " + i_key);
    }
    /// <summary>
    /// 跳出幣種購買的確認視窗
    /// </summary>
    /// <param name="i_cost"></param>
    /// <param name="i_count"></param>
    /// <param name="i_key"></param>
    private void OnBuyCoinClick(int i_cost, int i_count, string i_key)
    {
        // Only opens the confirmation; the purchase result comes from OnBuyCoinDoubleCheck after
        // the dialog confirms.
        m_CheckBuyCoin.OpenUI(i_cost, i_count, i_key);
    }
    /// <summary>
    /// 每日任務Item
    /// </summary>
    /// <param name="i_isComplete"></param>
    /// <param name="i_key"></param>
    private void OnDailyMissionItemClick(bool i_isComplete, string i_key)
    {
        Debug.Log("Daily Mission , Complete = " + i_isComplete + " , Key = " + i_key);
    }
    /// <summary>
    /// 奬盃任務Item
    /// </summary>
    /// <param name="i_isComplete"></param>
    /// <param name="i_key"></param>
    private void OnTrophyMissionItemClick(bool i_isComplete, string i_key)
    {
        Debug.Log("Trophy Mission , Complete = " + i_isComplete + " , Key = " + i_key);
    }
    /// <summary>
    /// 郵件標題
    /// </summary>
    /// <param name="i_key"></param>
    private void OnMailTitleClick(string i_key)
    {
        Debug.Log("OnMailTitleClick , Key = " + i_key);
        // Stores the clicked key so OnMailTitleItemShow can re-highlight the row whose generated
        // "MailItem"+index key equals it whenever rows reposition.
        m_MailMenu.m_NowLightItem = i_key;
        for (int i = 0; i < m_MailMenu.m_MailItem.Length; i++)
        {
            // Clears the background on every pooled item, so no earlier highlight remains on a
            // reused slot.
            m_MailMenu.m_MailItem[i].SetItemBG(false);
        }
        string l_head = "寄件者: Sample Studio\n" + "標題: 我是標題！ " + i_key + " \n" + "日期: 2016-01-01\n";
        string l_body = "內文內文內文內文內文內文內文內文內文內文內文內文內文內文內文內文內文內文內文內文";
        string l_bottom = "\n" + i_key + "\n" + "\n" + "獎勵: 10 Coin";
        // Detail text is header, body and a footer repeating the key; the link ends with the key,
        // and the key is passed again as the last argument.
        m_MailMenu.SetMailDetail(l_head + l_body + l_bottom, MailType.WebPage, "http://www.zalladex.example/"+i_key, i_key);
    }
    /// <summary>
    /// 刪除好友
    /// </summary>
    /// <param name="i_key"></param>
    private void OnDelExistFriendClick(string i_key)
    {
        Debug.Log("OnDelExistFriendClick , Key = " + i_key);
    }
    /// <summary>
    /// 請求追蹤玩家
    /// </summary>
    /// <param name="i_key"></param>
    private void OnRequireFriendClick(string i_key)
    {
        Debug.Log("OnRequireFriendClick , Key = " + i_key);
    }
    /// <summary>
    /// 取消追蹤玩家
    /// </summary>
    /// <param name="i_key"></param>
    private void OnCancelFriendClick(string i_key)
    {
        Debug.Log("OnCancelFriendClick , Key = " + i_key);
    }
    /// <summary>
    /// 同意好友請求
    /// </summary>
    /// <param name="i_key"></param>
    private void OnAgreeFriendClick(string i_key)
    {
        Debug.Log("OnAgreeFriendClick , Key = " + i_key);
    }
    /// <summary>
    /// 重設玩家名稱
    /// </summary>
    /// <param name="i_name"></param>
    private void OnWantChangeName(string i_name)
    {
        // The rename dialog closes in both branches. Only null or empty names are rejected, so a
        // name of spaces reaches the second message.
        m_ResetPlayerName.CloseUI();
        if (string.IsNullOrEmpty(i_name))
        {
            m_FloatMessage.OpenUI("User Name CAN NOT BE EMPTY");
        }
        else
        {
            m_FloatMessage.OpenUI("User Want Change Name = " + i_name);
        }
    }
    /// <summary>
    /// 遊戲房間選擇
    /// </summary>
    /// <param name="i_machine"></param>
    /// <param name="i_level"></param>
    /// <param name="i_isLock"></param>
    private void OnGameRoomClick(int i_machine, int i_level, bool i_isLock)
    {
        // Locked rooms open the unlock dialog with a third value of machine * 10 + level; for
        // example, machine 3 level 2 gives 32. The dialog later calls OnRoomUnlockDoubleCheck.
        if (i_isLock)
        {
            m_RoomUnlock.OpenUI(i_machine, i_level, i_machine * 10 + i_level);
        }
        else
        {
            // Unlocked rooms close the room panel and report the choice.
            m_GameRoom.CloseUI();
            m_FloatMessage.OpenUI("Game Room , Machine = " + i_machine + " , Level = " + i_level + " , Lock = " + i_isLock);
        }
    }
    /// <summary>
    /// 機台選擇
    /// </summary>
    /// <param name="i_index"></param>
    /// <param name="i_state"></param>
    private void OnSlotMachineClick(int i_index, MachineState i_state)
    {
        // Open machines open the room panel for that index and fill four room items, so
        // m_GameRoom.m_Item needs at least four entries. The two boolean arguments vary per item.
        if (i_state == MachineState.Open)
        {
            m_GameRoom.OpenUI(i_index);
            m_GameRoom.m_Item[0].SetItem(654321, 1000, 4000, 12, false, true, i_index);
            m_GameRoom.m_Item[1].SetItem(765432, 1000, 4000, 12, false, false, i_index);
            m_GameRoom.m_Item[2].SetItem(876543, 1000, 4000, 12, true, false, i_index);
            m_GameRoom.m_Item[3].SetItem(1298765, 1000, 4000, 12, true, false, i_index);
        }
        else if (i_state == MachineState.Close)
        {
            m_FloatMessage.OpenUI("Machine Index = " + i_index + " , State = " + i_state);
        }
        else if (i_state == MachineState.Lock)
        {
            m_FloatMessage.OpenUI("Machine Index = " + i_index + " , State = " + i_state);
        }
    }
    /// <summary>
    /// 跳轉好友尋找畫面
    /// </summary>
    /// <param name="i_go"></param>
    private void OnJumpToSeachFriendClick(GameObject i_go)
    {
        // Switches the friend menu to tab index 1.
        m_FriendMenu.OpenTab(1);
    }
    /// <summary>
    /// 搜尋好友
    /// </summary>
    /// <param name="i_go"></param>
    private void OnNormalSeachFriendClick(GameObject i_go)
    {
        Debug.Log("OnNormalSeachFriendClick , Input = " + m_FriendMenu.m_SeachInput.value);
    }
    /// <summary>
    /// 搜尋好友 - 扭蛋
    /// </summary>
    /// <param name="i_go"></param>
    private void OnExSeachFriendClick(GameObject i_go)
    {
        Debug.Log("OnExSeachFriendClick");
    }
    /// <summary>
    /// 邀請Facebook好友
    /// </summary>
    /// <param name="i_go"></param>
    private void OnFbInviteClick(GameObject i_go)
    {
        Debug.Log("OnFbInviteClick");
    }
    /// <summary>
    /// 同享獎勵
    /// </summary>
    /// <param name="i_go"></param>
    private void OnFbShareClick(GameObject i_go)
    {
        Debug.Log("OnFbShareClick");
    }
    /// <summary>
    /// 玩家copy code
    /// </summary>
    /// <param name="i_go"></param>
    private void OnPrintClick(GameObject i_go)
    {
        Debug.Log("OnPrintClick");
    }
    /// <summary>
    /// 啟動開始遊戲
    /// </summary>
    /// <param name="i_go"></param>
    private void OnStartLoginClick(GameObject i_go)
    {
        // Login-to-lobby transition: closes the login and start screens, fills machine items
        // before the machine menu opens, then shows the background, player bar, machine menu and
        // lobby menu.
        m_LoginBG.CloseUI();
        m_StartMenu.CloseUI();
        CheckMachineState();
        m_LobbyBG.SetActive(true);
        m_LobbyPlayer.OpenUI();
        m_MachineMenu.OpenUI();
        m_LobbyMenu.OpenUI();
    }
    /// <summary>
    /// 玩家改名
    /// </summary>
    /// <param name="i_go"></param>
    private void OnRenameClick(GameObject i_go)
    {
        m_ResetPlayerName.OpenUI(0);
    }
    /// <summary>
    /// 綁定google plus
    /// </summary>
    /// <param name="i_go"></param>
    private void OnGpBindClick(GameObject i_go)
    {
        Debug.Log("OnGpBindClick");
    }
    /// <summary>
    /// 綁定facebook
    /// </summary>
    /// <param name="i_go"></param>
    private void OnFbBindClick(GameObject i_go)
    {
        Debug.Log("OnFbBindClick");
    }
    /// <summary>
    /// 顯示玩家帳號代碼
    /// </summary>
    /// <param name="i_go"></param>
    private void OnShowAccClick(GameObject i_go)
    {
        m_ShowMCode.OpenUI("192.168.111.222", "ZXCVBNMASDFGHJKL");
    }
    /// <summary>
    /// 登出，開啟雙重確認視窗
    /// </summary>
    /// <param name="i_go"></param>
    private void OnWantLogoutClick(GameObject i_go)
    {
        // First step of logout; the dialog's check button leads to OnCheckLogoutClick.
        m_LogoutAcc.OpenUI();
    }
    /// <summary>
    /// 登出，雙重確認通過後的動作
    /// </summary>
    /// <param name="i_go"></param>
    private void OnCheckLogoutClick(GameObject i_go)
    {
        m_LogoutAcc.CloseUI();
        m_FloatMessage.OpenUI("Double Check Log Out Require");
    }
    /// <summary>
    /// 開啟商店
    /// </summary>
    /// <param name="i_go"></param>
    private void OnShopClick(GameObject i_go)
    {
        // Shop, account info, settings, inquiry and credit share this pattern: close m_NowMenu if
        // set, open the new panel, record it. Clicking the same tracked menu again closes and
        // reopens it.
        if(m_NowMenu != null)
        {
            m_NowMenu.CloseUI();
        }

        m_ShopMenu.OpenUI();
        m_NowMenu = m_ShopMenu;
    }
    /// <summary>
    /// 開啟玩家資訊
    /// </summary>
    /// <param name="i_go"></param>
    private void OnAccInfoClick(GameObject i_go)
    {
        if (m_NowMenu != null)
        {
            m_NowMenu.CloseUI();
        }

        m_AccInfo.OpenUI();
        m_NowMenu = m_AccInfo;
    }
    /// <summary>
    /// 開啟任務內容
    /// </summary>
    /// <param name="i_go"></param>
    private void OnMissionClick(GameObject i_go)
    {
        // Opened outside m_NowMenu, so a tracked menu already open stays open; the mail, friend
        // and ladder menus behave the same.
        m_MissionMenu.OpenUI();
    }
    /// <summary>
    /// 開啟信箱內容
    /// </summary>
    /// <param name="i_go"></param>
    private void OnMailClick(GameObject i_go)
    {
        m_MailMenu.OpenUI();
        // Resets the detail pane to MailType.None with empty text; the last argument is the
        // four-letter text "null", not a null reference. m_NowLightItem is not reset here.
        m_MailMenu.SetMailDetail("", MailType.None, "", "null");
    }
    /// <summary>
    /// 開啟系統設定
    /// </summary>
    /// <param name="i_go"></param>
    private void OnSettingClick(GameObject i_go)
    {
        if (m_NowMenu != null)
        {
            m_NowMenu.CloseUI();
        }

        m_SystemMenu.OpenUI();
        m_NowMenu = m_SystemMenu;
    }
    /// <summary>
    /// 開啟好友選單
    /// </summary>
    /// <param name="i_go"></param>
    private void OnFriendClick(GameObject i_go)
    {
        m_FriendMenu.OpenUI();
    }
    /// <summary>
    /// 大廳按鈕
    /// </summary>
    /// <param name="i_go"></param>
    private void OnBackToLobbyClick(GameObject i_go)
    {
        Debug.Log("OnBackToLobbyClick");
    }
    /// <summary>
    /// 最下方獲取素材按鈕
    /// </summary>
    /// <param name="i_go"></param>
    private void OnEarnStoneClick(GameObject i_go)
    {
        Debug.Log("OnEarnStoneClick");
    }
    /// <summary>
    /// 開啟天梯
    /// </summary>
    /// <param name="i_go"></param>
    private void OnLadderClick(GameObject i_go)
    {
        m_LadderMenu.OpenUI();
    }
    /// <summary>
    /// 切換背景音樂
    /// </summary>
    /// <param name="i_go"></param>
    private void OnMusicSwitchClick(GameObject i_go)
    {
        // Reads the current m_IsMusicOn from the menu and sets the opposite.
        if (m_SystemMenu.m_IsMusicOn)
        {
            m_SystemMenu.SetMusicDisplay(false);
        }else
        {
            m_SystemMenu.SetMusicDisplay(true);
        }
    }
    /// <summary>
    /// 切換音效
    /// </summary>
    /// <param name="i_go"></param>
    private void OnSoundSwitchClick(GameObject i_go)
    {
        if (m_SystemMenu.m_IsSoundOn)
        {
            m_SystemMenu.SetSoundDisplay(false);
        }
        else
        {
            m_SystemMenu.SetSoundDisplay(true);
        }
    }
    /// <summary>
    /// 切換語言
    /// </summary>
    /// <param name="i_go"></param>
    private void OnLangSwitchClick(GameObject i_go)
    {
        // Cycles Tw to En to Jp and back to Tw; a value outside these three leaves the language
        // unchanged.
        if (m_SystemMenu.m_NowLang == LangType.Tw)
        {
            m_SystemMenu.SetLangDisplay(LangType.En);
        }
        else if (m_SystemMenu.m_NowLang == LangType.En)
        {
            m_SystemMenu.SetLangDisplay(LangType.Jp);
        }
        else if (m_SystemMenu.m_NowLang == LangType.Jp)
        {
            m_SystemMenu.SetLangDisplay(LangType.Tw);
        }
    }
    /// <summary>
    /// 開啟提問視窗
    /// </summary>
    /// <param name="i_go"></param>
    private void OnInquiryClick(GameObject i_go)
    {
        if (m_NowMenu != null)
        {
            m_NowMenu.CloseUI();
        }

        m_InquaryMenu.OpenUI();
        m_NowMenu = m_InquaryMenu;
    }
    /// <summary>
    /// 開啟版權聲明視窗
    /// </summary>
    /// <param name="i_go"></param>
    private void OnCreditClick(GameObject i_go)
    {
        if (m_NowMenu != null)
        {
            m_NowMenu.CloseUI();
        }

        m_CreditMenu.OpenUI();
        m_NowMenu = m_CreditMenu;
    }
    /// <summary>
    /// 開啟官網
    /// </summary>
    /// <param name="i_go"></param>
    private void OnHomePageClick(GameObject i_go)
    {
        m_FloatMessage.OpenUI("Open Web Page Zalladex Home Page");
    }
    /// <summary>
    /// 開啟FB專頁
    /// </summary>
    /// <param name="i_go"></param>
    private void OnFbPageClick(GameObject i_go)
    {
        m_FloatMessage.OpenUI("Open Web Page Facebook");
    }
    /// <summary>
    /// 開啟Google頁面
    /// </summary>
    /// <param name="i_go"></param>
    private void OnGpPageClick(GameObject i_go)
    {
        m_FloatMessage.OpenUI("Open Web Page Google Plus");
    }
    /// <summary>
    /// 動態加載每日任務
    /// </summary>
    public void OnDailyMissionItemShow(GameObject i_go,int i_wrapIndex,int i_realIdx)
    {
        // i_wrapIndex picks the pooled item in m_DailyItem and i_realIdx is the logical row. Rows
        // 0 to 99 are filled with key "DMItem"+row; any other row hides the pooled item instead.
        if(i_realIdx >= 0 && i_realIdx < 100)
        {
            m_MissionMenu.m_DailyItem[i_wrapIndex].SetItem(0, "Daily Item Index = " + i_realIdx, RewardType.Exp, 99999, true, "DMItem"+i_realIdx);
        }else
        {
            m_MissionMenu.m_DailyItem[i_wrapIndex].CloseUI();
        }
    }
    /// <summary>
    /// 動態加載奬盃任務
    /// </summary>
    public void OnTrophyMissionItemShow(GameObject i_go, int i_wrapIndex, int i_realIdx)
    {
        // Same pattern as the daily list: 100 rows, Stone reward, keys "TMItem"+row.
        if (i_realIdx >= 0 && i_realIdx < 100)
        {
            m_MissionMenu.m_TrophyItem[i_wrapIndex].SetItem(0, "Trophy Item Index = " + i_realIdx, RewardType.Stone, 99999, true, "TMItem" + i_realIdx);
        }
        else
        {
            m_MissionMenu.m_TrophyItem[i_wrapIndex].CloseUI();
        }
    }
    /// <summary>
    /// 動態加載郵件列表
    /// </summary>
    public void OnMailTitleItemShow(GameObject i_go, int i_wrapIndex, int i_realIdx)
    {
        // 30 mail rows. The second argument is true only for the row whose key equals
        // m_NowLightItem, keeping the clicked mail highlighted as pooled items are reused.
        if (i_realIdx >= 0 && i_realIdx < 30)
        {
            m_MailMenu.m_MailItem[i_wrapIndex].SetItem("Mail Title " + i_realIdx, m_MailMenu.m_NowLightItem == "MailItem" + i_realIdx, "MailItem" + i_realIdx);
        }
        else
        {
            m_MailMenu.m_MailItem[i_wrapIndex].CloseUI();
        }
    }
    /// <summary>
    /// 動態加載已存在好友名單
    /// </summary>
    public void OnFriendExistItemShow(GameObject i_go, int i_wrapIndex, int i_realIdx)
    {
        // Each friend list has 30 rows. The second value is row + 11; for example, row 4 gives 15.
        // Key prefixes differ per list.
        if (i_realIdx >= 0 && i_realIdx < 30)
        {
            m_FriendMenu.m_ExistItem[i_wrapIndex].SetItem(null, i_realIdx + 11,"FriendName"+i_realIdx, "last 1 min", "EFriendKey" + i_realIdx);
        }
        else
        {
            m_FriendMenu.m_ExistItem[i_wrapIndex].CloseUI();
        }
    }
    /// <summary>
    /// 動態加載可追蹤玩家
    /// </summary>
    public void OnFriendSearchItemShow(GameObject i_go, int i_wrapIndex, int i_realIdx)
    {
        // Same 30-row pattern with "SFriendKey" keys for the search list.
        if (i_realIdx >= 0 && i_realIdx < 30)
        {
            m_FriendMenu.m_SearchItem[i_wrapIndex].SetItem(null, i_realIdx + 11 , "SeachFriend" + i_realIdx, "last 1 min", "SFriendKey" + i_realIdx);
        }
        else
        {
            m_FriendMenu.m_SearchItem[i_wrapIndex].CloseUI();
        }
    }
    /// <summary>
    /// 動態加載已請求追蹤列表
    /// </summary>
    public void OnFriendRequireItemShow(GameObject i_go, int i_wrapIndex, int i_realIdx)
    {
        // Same 30-row pattern with "RqFriendKey" keys for sent requests.
        if (i_realIdx >= 0 && i_realIdx < 30)
        {
            m_FriendMenu.m_RequireItem[i_wrapIndex].SetItem(null, i_realIdx + 11, "RequireFriend" + i_realIdx, "last 1 min", "RqFriendKey" + i_realIdx);
        }
        else
        {
            m_FriendMenu.m_RequireItem[i_wrapIndex].CloseUI();
        }
    }
    /// <summary>
    /// 動態加載被請求追蹤列表
    /// </summary>
    public void OnFriendResponseItemShow(GameObject i_go, int i_wrapIndex, int i_realIdx)
    {
        // Same 30-row pattern with "RpFriendKey" keys for received requests.
        if (i_realIdx >= 0 && i_realIdx < 30)
        {
            m_FriendMenu.m_ResponseItem[i_wrapIndex].SetItem(null, i_realIdx + 11, "ResponseFriend" + i_realIdx, "last 1 min", "RpFriendKey" + i_realIdx);
        }
        else
        {
            m_FriendMenu.m_ResponseItem[i_wrapIndex].CloseUI();
        }
    }
    /// <summary>
    /// 天梯最高紀錄
    /// </summary>
    public void OnLadderHighestItemShow(GameObject i_go, int i_wrapIndex, int i_realIdx)
    {
        // 50 rows. The first value is computed as int then cast to uint; row 49 gives 4,912,345.
        // The cast binds before *, so the last value is computed in ulong: row 3 gives
        // 3,987,654,321, above int.MaxValue.
        if (i_realIdx >= 0 && i_realIdx < 50)
        {
            m_LadderMenu.m_HighestItem[i_wrapIndex].SetItem((uint)(i_realIdx * 100000 + 12345), null, 97, "HPlayer" + i_realIdx, (ulong)i_realIdx * 1000000000 + 987654321);
        }
        else
        {
            m_LadderMenu.m_HighestItem[i_wrapIndex].CloseUI();
        }
    }
    /// <summary>
    /// 天梯歷史紀錄
    /// </summary>
    public void OnLadderTotalItemShow(GameObject i_go, int i_wrapIndex, int i_realIdx)
    {
        // Same computation as the highest list, with "TPlayer" names and the m_TotalItem pool.
        if (i_realIdx >= 0 && i_realIdx < 50)
        {
            m_LadderMenu.m_TotalItem[i_wrapIndex].SetItem((uint)(i_realIdx * 100000 + 12345), null, 97, "TPlayer" + i_realIdx, (ulong)i_realIdx * 1000000000 + 987654321);
        }
        else
        {
            m_LadderMenu.m_TotalItem[i_wrapIndex].CloseUI();
        }
    }
}
