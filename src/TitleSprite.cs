using ZallaDexLogin;
using UnityEngine;
using TextLocalization;

/// <summary>
/// One title in the gallery; a press shows its localized name as a tooltip.
/// </summary>
public class TitleSprite : MBehaviour
{
  public UISprite back;
  public UISprite sprite;

  string trophy;

  public void Setup(string _trophy)
  {
    trophy = _trophy;
    sprite.spriteName = trophy;
    back.spriteName = MjConfig.Instance.titleBack[trophy];

    // A title with no entry in the player's ItemList counts as not owned and is grayed out; an
    // owned one is drawn bright again, as the sprites are reused on each enable.
    if (GameServer.ItemList[trophy] == null)
    {
      sprite.color = Color.gray;
      back.color = Color.gray;
    }
    else
    {
      sprite.color = Color.white;
      back.color = Color.white;
    }
  }

  void OnPress(bool pressed) {
    if (pressed)
    {
      UITooltip.Show(trophy.text());
    }
  }
}
