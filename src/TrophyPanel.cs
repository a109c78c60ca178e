/*
 * Lists the trophies whose names start with 'M', sorted by the number after that letter, in a
 * small pool of TrophyButt rows built once in Start. Update moves start forward when the panel
 * scrolls past 2.5 rows and back below 1.5 rows. Each move reruns Setup on every row through
 * Refresh and shifts the panel and clip offset by one row.
 */
using System.Linq;
using ZallaDexLogin;
using UnityEngine;

public class TrophyPanel : MBehaviour
{
  public TrophyButt button;
  public float rowHeight = 90;
  private int buttonCount;
  private TrophyButt[] buttons;

  public UIPanel myPanel;
  public Transform panelTrans;
  private int start;

  public static bool alerted;

  public  static ZallaDexLogin.Trophy[] Trophy;

  /// <summary>
  /// Sorts in place by the number after the first letter, and a name that fails to parse counts as
  /// 0. Tracing M3, M1, M2: position 0 swaps to M1, then position 1 swaps M3 with M2.
  /// </summary>
  public void ArraySorting(ZallaDexLogin.Trophy[] _arr)
  {
    for (int a = 0; a < _arr.Length - 1 ; a++)
    {
      int aID = 0;
      int.TryParse(_arr[a].TrophyName.Substring(1), out aID);

      for (int b = a + 1; b < _arr.Length; b++)
      {
        int bID = 0;
        int.TryParse(_arr[b].TrophyName.Substring(1), out bID);

        if (aID > bID)
        {
          //-- Swap

          ZallaDexLogin.Trophy aTrophy = _arr[a];
          ZallaDexLogin.Trophy bTrophy = _arr[b];

          _arr[a] = bTrophy;
          _arr[b] = aTrophy;
          // Position a now holds b's trophy, so later comparisons use its number.
          aID = bID;
        }

      }
    }

    for (int a = 0; a < Trophy.Length; a++)
    {
      Debug.Log("trophy ====================@@@@@@@@@" + Trophy[a].TrophyName);
    }
  }

  void Start()
  {
    Trophy = GameServer.Trophy.Where(x => x.TrophyName[0] == 'M').ToArray();
    ArraySorting(Trophy);

    // The visible rows plus 2 spare rows, but no more rows than trophies; with a clip height of 450
    // and rows of 90 that gives 7 buttons.
    buttonCount = Mathf.Min(Mathf.CeilToInt(myPanel.baseClipRegion.w / rowHeight) + 2, Trophy.Length);
    buttons = new TrophyButt[buttonCount];
    buttons[0] = button;
    buttons[0].Setup(0);
    for (int i = 1; i < buttons.Length; i++)
    {
      buttons[i] = Instantiate(button);
      buttons[i].transform.parent = button.transform.parent;
      buttons[i].transform.localScale = button.transform.localScale;
      buttons[i].transform.localPosition = button.transform.localPosition + Vector3.up * rowHeight * -i;
      buttons[i].Setup(start + i);
    }
  }

  private void Refresh()
  {
    for (int i = 0; i < buttons.Length; i++)
    {
      buttons[i].Setup(start + i);
    }
  }

  void OnDisable ()
  {
    UITooltip.Hide();
  }

  void Update()
  {
    // This check keeps start + i inside Trophy for every row after the move.
    if (start + buttonCount < Trophy.Length)
    {
      if (panelTrans.localPosition.y > rowHeight * 2.5f)
      {
        flipDown();
        return;
      }
    }
    if (start > 0)
    {
      if (panelTrans.localPosition.y < rowHeight * 1.5f)
      {
        flipUp();
      }
    }
  }

  private void flipDown()
  {
    start++;
    Refresh();
    panelTrans.localPosition -= new Vector3(0, rowHeight, 0);
    myPanel.clipOffset += new Vector2(0, rowHeight);
  }

  private void flipUp()
  {
    start--;
    Refresh();
    panelTrans.localPosition += new Vector3(0, rowHeight, 0);
    myPanel.clipOffset -= new Vector2(0, rowHeight);
  }

}
