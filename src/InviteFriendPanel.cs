/*
 * Shows GameServer.InviteList in six reused FriendButt rows set up as Invite rows, whose only
 * action is cancel. Scrolling past 170 units moves start one entry forward and scrolling below 50
 * moves it back. Each move rebinds all rows and shifts the panel and clip offset by 90. A cancel
 * reports back through OnDataModify, which reloads from the top or shows the empty message.
 */
using ZallaDexLogin;
using UnityEngine;

/// <summary>
/// Pending-invitation list; same pooled, recycled rows as the friend list, with the row height written
/// out: 90 units.
/// </summary>
public class InviteFriendPanel : MonoBehaviour
{
  public static InviteFriendPanel instance;

  public FriendButt[] buttons = new FriendButt[6];

  public UIPanel myPanel;
  public Transform panelTrans;
  private int start;

  //********************
  //** Value Input
  public GameObject m_DataScrollView;
  public GameObject m_emptyDataMessage;

  private bool m_IsHaveData;
  //********************

  private void Awake()
  {
    // This is the last instance to awake, kept as a static handle.
    instance = this;
  }

  void OnEnable()
  {
    OpenScrollView(GameServer.InviteList.Length > 0);
  }

  void Update()
  {
    // No rows are bound while the empty message shows, so scrolling is ignored.
    if (!m_IsHaveData) return;

    if (panelTrans.localPosition.y > 170f)
    {
      flipDown();
    }
    else if (panelTrans.localPosition.y < 50f && start > 0)
    {
      flipUp();
    }
  }

  private void flipDown()
  {
    // With six rows, start stops at InviteList.Length - 6, so a list of six or fewer never
    // scrolls.
    if (start + buttons.Length >= GameServer.InviteList.Length)
    {
      return;
    }
    start++;

    SetDataToButton();

    panelTrans.localPosition -= new Vector3(0, 90, 0);
    myPanel.clipOffset += new Vector2(0, 90f);
  }

  private void flipUp()
  {
    start--;

    SetDataToButton();

    panelTrans.localPosition += new Vector3(0, 90f, 0);
    myPanel.clipOffset -= new Vector2(0, 90f);
  }

  private void SetDataToButton()
  {
    for (int i = 0; i < buttons.Length; i++)
    {
      if (start + i < GameServer.InviteList.Length)
      {
        Friend data = GameServer.InviteList[start + i];
        buttons[i].Setup(data, FriendPanelType.Invite);
      }
      else
      {
        buttons[i].disable();
      }
    }
  }

  //========================================================
  //== DataModify
  public void OnDataModify()
  {
    OpenScrollView(GameServer.InviteList.Length > 0);
  }

  private void OpenScrollView(bool iOpen)
  {
    if (iOpen)
    {
      m_IsHaveData = true;
      m_DataScrollView.SetActive(true);
      m_emptyDataMessage.SetActive(false);

      start = 0;
      SetDataToButton();

      panelTrans.localPosition = new Vector3(0f, 0f, 0f);
      myPanel.clipOffset = new Vector2(0f, 0f);
    }
    else
    {
      m_IsHaveData = false;
      m_DataScrollView.SetActive(false);
      m_emptyDataMessage.SetActive(true);
    }
  }
  //========================================================
}
