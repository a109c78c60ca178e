/*
 * Shows every title in MjConfig's titleBack table except TLE00000 as a grid of TitleSprite cells.
 * The cells are built once and set up again on every enable, so ownership changes show.
 */
using System.Collections.Generic;
using UnityEngine;
using ZallaDexLogin;

public class TitlePanel : MBehaviour
{
  public TitleSprite template;

  TitleSprite[] spriteList;

  List<string> titles;

  bool toInit = true;

  void OnEnable()
  {
    if (toInit)
    {
      Init();
      toInit = false;
    }

    int i = 0;
    foreach (var t in titles)
    {
      spriteList[i].Setup(t); i++;
    }
  }

  void Init()
  {
    titles = new List<string>(MjConfig.Instance.titleBack.Keys);
    titles.Remove("TLE00000");

    int count = titles.Count;

    spriteList = new TitleSprite[count];

    spriteList[0] = template;
    for (int i = 1; i < count; i++)
    {
      spriteList[i] = Instantiate(template);
      spriteList[i].transform.parent = template.transform.parent;
      spriteList[i].transform.localScale = template.transform.localScale;
      // The grid has four columns 192 apart and rows 70 apart, so cell 5 lands at (-96, 130). Cell
      // 0 is the template at its own position.
      spriteList[i].transform.localPosition = new Vector3(-288 + 192 * (i % 4), 200 - 70 * (i / 4), 0);
    }
  }

  void OnDisable()
  {
    UITooltip.Hide();
  }
}
