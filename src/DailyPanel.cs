/*
 * Rebuilds the daily-mission list on each enable. It keeps the GameServer.Daily entries whose name
 * starts with 'D' in the static Trophy array that DailyButt reads, then sets up one row per entry,
 * cloning the template row downward by rowHeight as needed. The row array only grows, so rows from
 * an earlier, longer list are reused.
 */
using System.Linq;
using ZallaDexLogin;
using UnityEngine;

public class DailyPanel : MBehaviour
{
  public DailyButt button;
  public float rowHeight = 90;
  private int buttonCount;
  private DailyButt[] buttons;

  public UIPanel myPanel;
  public Transform panelTrans;
  private int start;

  public static bool alerted;

  public static ZallaDexLogin.DailyMission[] Trophy;

  void OnEnable()
  {
    Trophy = GameServer.Daily.Where(x => x.TrophyName[0] == 'D').ToArray();

    buttonCount = Trophy.Length;
    if (buttons == null)
    {
      buttons = new DailyButt[buttonCount];
    }
    else if (buttons.Length < buttonCount)
    {
      System.Array.Resize(ref buttons, buttonCount);
    }
    // The template is always row 0. Start stays 0 here, so row i shows entry i.
    buttons[0] = button;
    buttons[0].Setup(0);
    for (int i = 1; i < buttons.Length; i++)
    {
      if (buttons[i] == null)
      {
        buttons[i] = Instantiate(button);
        buttons[i].transform.parent = button.transform.parent;
        buttons[i].transform.localScale = button.transform.localScale;
        buttons[i].transform.localPosition = button.transform.localPosition + Vector3.up * rowHeight * -i;
      }
      // Rows past a list that got shorter since an earlier enable are hidden until needed again.
      buttons[i].gameObject.SetActive(i < buttonCount);
      if (i < buttonCount) buttons[i].Setup(start + i);
    }
  }

  void OnDisable ()
  {
    UITooltip.Hide();
  }

}
