/*
 * Shows one player in a pooled friend, search, invite or battle list and sends that row's friend
 * actions to the server. Setup stores the player and Facebook ids, fills the name, level and
 * last-seen text, starts the portrait load and picks the visible action buttons from the list type
 * and friendship state. Each click handler calls GameServer.friendQuery with the stored id.
 * OnModifyFinish then sends OnDataModify to the owning panel, which rebuilds its list.
 */
using System;
using ZallaDexLogin;
using UnityEngine;
using TextLocalization;

public class FriendButt : MonoBehaviour
{
  public UILabel m_nickName;
  public UILabel m_level;
  public UILabel m_cooldown;
  public UITexture m_playerPic;
  public UI2DSprite m_petIcon;
  public UISprite titleBack;
  public UISprite titleSprite;

  public GameObject m_deleteButton;
  public GameObject m_inviteButton;
  public GameObject m_acceptButton;
  public GameObject m_refuseButton;
  public GameObject m_cancelButton;

  public GameObject m_ManagerPanel;

  private int m_playerID;
  private string m_FbID;
  private int m_friendship;

  private string m_HeroType;
  private string m_PetType;
  private int m_PetLevel;

  public void Setup(Friend iData, FriendPanelType iType)
  {
    // Rows hidden by disable at the end of a list are shown again when they are reused.
    if (!gameObject.activeSelf)
    {
      gameObject.SetActive(true);
    }

    m_playerID = iData.id;
    m_FbID = iData.fbid;
    m_friendship = iData.friendship;
    m_HeroType = iData.hero.type;

    // The nick can carry a second part after '|', and only the first part is shown as the name.
    string[] nickData = iData.nick.Split('|');

    m_nickName.text = nickData[0];
    m_level.text = iData.level.ToString();

    string titleStr = "TLE00000";
    if (nickData.Length > 1)
    {
      titleStr = nickData[1];
    }

    // A lastSeen equal to or later than server time counts as under a minute.
    if (GameServer.ServerTime > iData.lastSeen)
    {
      TimeSpan cooldown = GameServer.ServerTime - iData.lastSeen;
      // Convert.ToInt32 rounds halves to even, so 1.6 days shows 2 and 2.5 days also shows 2.
      if (cooldown.TotalDays > 1)
      {
        int dayCount = Convert.ToInt32(cooldown.TotalDays);
        m_cooldown.text = "lastLogin".text() + dayCount.ToString() + "daysAgo".text();
      }
      else if (cooldown.TotalHours > 1)
      {
        int hourCount = Convert.ToInt32(cooldown.TotalHours);
        m_cooldown.text = "lastLogin".text() + hourCount.ToString() + "hoursAgo".text();
      }
      else if (cooldown.Minutes > 1)
      {
        int minCount = cooldown.Minutes;
        m_cooldown.text = "lastLogin".text() + minCount.ToString() + "minutesAgo".text();
      }
      else
      {
        m_cooldown.text = "lastLogin".text() + "lessMinutes".text();
      }
    }
    else
    {
      m_cooldown.text = "lastLogin".text() + "lessMinutes".text();
    }

    // The default portrait is set first, so a slow or failed Facebook load still leaves an image. A
    // picture that arrives after the row was set up for another player is dropped.
    m_playerPic.mainTexture = MjFriend.DefaultPortrait;
    if (!string.IsNullOrEmpty(iData.fbid))
    {
      GameServer.LoadFbProfilePic(iData.fbid, (error, pic) => { if (m_FbID == iData.fbid) OnLoadFbPicture(error, pic); });
    }

    // Each branch sets all five buttons because a reused row would otherwise keep the previous
    // player's buttons. A friendship value other than 0, 1 or 2 leaves them as they were.
    if (iType == FriendPanelType.Friend)
    {
      // Friendship 0 offers accept and refuse, 1 shows invite wired to accept, and 2 offers
      // delete.
      if (iData.friendship == 0)
      {
        m_deleteButton.SetActive(false);
        m_inviteButton.SetActive(false);
        m_acceptButton.SetActive(true);
        m_refuseButton.SetActive(true);
        m_cancelButton.SetActive(false);
      }
      else if (iData.friendship == 1)
      {
        m_deleteButton.SetActive(false);
        m_inviteButton.SetActive(true);
        m_acceptButton.SetActive(false);
        m_refuseButton.SetActive(false);
        m_cancelButton.SetActive(false);

        // The click target is rewritten on each use, so the same button accepts here and invites
        // in search rows.
        m_inviteButton.GetComponent<UIButton>().onClick[0].methodName = "OnAcceptButtonClick";
      }
      else if (iData.friendship == 2)
      {
        m_deleteButton.SetActive(true);
        m_inviteButton.SetActive(false);
        m_acceptButton.SetActive(false);
        m_refuseButton.SetActive(false);
        m_cancelButton.SetActive(false);
      }
    }
    else if (iType == FriendPanelType.Search)
    {
      m_deleteButton.SetActive(false);
      m_inviteButton.SetActive(true);
      m_acceptButton.SetActive(false);
      m_refuseButton.SetActive(false);
      m_cancelButton.SetActive(false);

      m_inviteButton.GetComponent<UIButton>().onClick[0].methodName = "OnInviteButtonClick";
    }
    else if (iType == FriendPanelType.Invite)
    {
      m_deleteButton.SetActive(false);
      m_inviteButton.SetActive(false);
      m_acceptButton.SetActive(false);
      m_refuseButton.SetActive(false);
      m_cancelButton.SetActive(true);
    }
    else if (iType == FriendPanelType.Battle)
    {
      m_deleteButton.SetActive(false);
      m_inviteButton.SetActive(false);
      m_acceptButton.SetActive(false);
      m_refuseButton.SetActive(false);
      m_cancelButton.SetActive(false);
    }
  }

  public void disable()
  {
    gameObject.SetActive(false);
  }

  //========================================================
  //== Column Button Handle
  public void OnMailButtonClick()
  {
    SendMail.sendID = m_playerID;
    OpenPanelButton.Open(ExistFriendPanel.SendMail);
  }

  public void OnDelButtonClick()
  {
    ConfirmationWindow.Create(TextLocalization.Language.text("askDeleteFriend"), OnDeleteCheck);
  }

  public void OnDeleteCheck(bool confirm)
  {
    if (confirm)
    {
      Loading.Show();
      GameServer.friendQuery(ZallaDexLogin.FriendAction.delete, m_playerID.ToString(), OnModifyFinish);
    }
  }

  public void OnInviteButtonClick()
  {
    Loading.Show();
    GameServer.friendQuery(ZallaDexLogin.FriendAction.add, m_playerID.ToString(), OnModifyFinish);
  }

  public void OnAcceptButtonClick()
  {
    Loading.Show();
    GameServer.friendQuery(ZallaDexLogin.FriendAction.confirm, m_playerID.ToString(), OnModifyFinish);
  }

  /// <summary>
  /// Refusing goes through the same confirmation and delete query as removing a friend.
  /// </summary>
  public void OnRefuseButtonClick()
  {
    ConfirmationWindow.Create(TextLocalization.Language.text("askDeleteFriend"), OnDeleteCheck);
  }

  public void OnCancelButtonClick()
  {
    Loading.Show();
    GameServer.friendQuery(ZallaDexLogin.FriendAction.cxlAdd, m_playerID.ToString(), OnModifyFinish);
  }

  public void OnPetIconClick()
  {
    string petInfo = m_PetType.text() + " (Lv" + m_PetLevel.ToString() + ")\n"
                  + (m_PetType + "des").text();

    UITooltip.Show(petInfo);
  }

  /// <summary>
  /// This runs whether or not the query failed, so the owning panel always reloads.
  /// </summary>
  private void OnModifyFinish(string error, string message)
  {
    Loading.Hide();

    m_ManagerPanel.SendMessage("OnDataModify");
  }

  /// <summary>
  /// A failed load falls back to the default portrait.
  /// </summary>
  private void OnLoadFbPicture(string error, Texture2D pic)
  {
    if (error == null)
    {
      m_playerPic.mainTexture = pic;
    }
    else
    {
      m_playerPic.mainTexture = MjFriend.DefaultPortrait;
    }
  }
  //========================================================
}
