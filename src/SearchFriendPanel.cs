/*
 * Runs a friend search and lists GameServer.FriendSearched in six reused FriendButt rows set up as
 * Search rows. The results area is hidden on each enable. OnSearchButtonClick sends the input text
 * to the server, and OnSearchFinish shows rows only for a successful query with at least one
 * result. Scrolling uses the same 170 and 50 unit thresholds and the same 90 unit row shift as the
 * invite list.
 */
using UnityEngine;
using ZallaDexLogin;

public class SearchFriendPanel : MonoBehaviour
{
  public FriendButt[] buttons = new FriendButt[6];

  public UIPanel myPanel;
  public Transform panelTrans;
  private int start;

  //********************
  //** Value Input
  public UIInput m_SearchInput;

  public GameObject m_DataScrollView;
  public GameObject m_emptyDataMessage;
  //********************

  void OnEnable()
  {
    OpenScrollView(false);
  }

  void Update()
  {
    // This runs even with no results; flipDown returns at once when the results fit in the rows.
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
    if (start + buttons.Length >= GameServer.FriendSearched.Length)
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

  //========================================================
  //== Search Button Handle
  public void OnSearchButtonClick()
  {
    string searchStr = m_SearchInput.value;

    Loading.Show();
    // The input text is sent as typed, including an empty value.
    GameServer.friendQuery(ZallaDexLogin.FriendAction.search, searchStr, OnSearchFinish);
  }

  private void OnSearchFinish(string error, string message)
  {
    Loading.Hide();

    if (error == null)
    {
      OpenScrollView(GameServer.FriendSearched.Length > 0);
    }
    else
    {
      // A failed search shows the empty message instead of the previous results.
      OpenScrollView(false);
    }
  }
  //========================================================

  //========================================================
  //== DataModify
  private void SetDataToButton()
  {
    for (int i = 0; i < buttons.Length; i++)
    {
      if (start + i < GameServer.FriendSearched.Length)
      {
        Friend data = GameServer.FriendSearched[start + i];
        buttons[i].Setup(data, FriendPanelType.Search);
      }
      else
      {
        buttons[i].disable();
      }
    }
  }

  /// <summary>
  /// Called after an invite from a result row. The results are hidden rather than fetched again, so
  /// the user must search anew to see them.
  /// </summary>
  public void OnDataModify()
  {
    OpenScrollView(false);
  }

  private void OpenScrollView(bool iOpen)
  {
    if (iOpen)
    {
      m_DataScrollView.SetActive(true);
      m_emptyDataMessage.SetActive(false);

      // Each new result set starts from the first row.
      start = 0;
      SetDataToButton();

      panelTrans.localPosition = new Vector3(0f, 0f, 0f);
      myPanel.clipOffset = new Vector2(0f, 0f);
    }
    else
    {
      m_DataScrollView.SetActive(false);
      m_emptyDataMessage.SetActive(true);
    }
  }
  //========================================================
}
