/*
 * Shows the friend list in a pool of eight reused FriendButt rows. Update watches the scroll: past
 * 1.8 rows it moves start one entry forward and rebinds every row, and below half a row it moves
 * back. Each move shifts the panel and its clip offset by one row. OpenScrollView resets to the
 * top or shows the empty message, both on enable and when a row's server call reports back through
 * OnDataModify.
 */
using UnityEngine;
using ZallaDexLogin;

public class ExistFriendPanel : MonoBehaviour
{
  public FriendButt[] buttons = new FriendButt[8];
  private float rowHeight = 90f;

  public UIPanel myPanel;
  public Transform panelTrans;
  private int start;

  //********************
  //** Value Input
  public GameObject m_DataScrollView;
  public GameObject m_emptyDataMessage;

  public GameObject sendMail;
  static public GameObject SendMail;

  public ButtonRadioSwitchPanel m_CahngePageButton;

  private bool m_IsHaveData;
  //********************

  private void Awake()
  {
    // Made static so FriendButt.OnMailButtonClick can open the mail panel; it is set only once
    // this panel has awoken.
    SendMail = sendMail;
  }

  void OnEnable()
  {
    OpenScrollView(GameServer.FriendList.Length > 0);
  }

  void OnDisable()
  {
    UITooltip.Hide();
  }

  void Update()
  {
    if (!m_IsHaveData) return;

    if (panelTrans.localPosition.y > rowHeight * 1.8f)
    {
      flipDown();
    }
    else if (panelTrans.localPosition.y < rowHeight * 0.5f && start > 0)
    {
      flipUp();
    }
  }

  private void flipDown()
  {
    // Stops once the last friend is on the last row; for example, 10 friends let start reach 2.
    if (start + buttons.Length >= GameServer.FriendList.Length)
    {
      return;
    }
    start++;

    SetDataToButton();

    // Moving the content back a row while the clip window moves forward keeps the same friends on
    // screen after the rebind.
    panelTrans.localPosition -= new Vector3(0, rowHeight, 0);
    myPanel.clipOffset += new Vector2(0, rowHeight);
  }

  private void flipUp()
  {
    start--;

    SetDataToButton();

    panelTrans.localPosition += new Vector3(0, rowHeight, 0);
    myPanel.clipOffset -= new Vector2(0, rowHeight);
  }

  private void SetDataToButton()
  {
    for (int i = 0; i < buttons.Length; i++)
    {
      if (start + i < GameServer.FriendList.Length)
      {
        Friend data = GameServer.FriendList[start + i];
        buttons[i].Setup(data, FriendPanelType.Friend);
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
    OpenScrollView(GameServer.FriendList.Length > 0);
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

  public void OnToSearchButtonClick()
  {
    m_CahngePageButton.OnPress(true);
  }
  //========================================================
  
  
}
