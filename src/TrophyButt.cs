/*
 * Fills one trophy row from TrophyPanel.Trophy and claims its reward, the way DailyButt does for
 * daily missions but with red and gray sprites and GameServer.trophyQuery. Setup draws the reward
 * and picks the collected, collectable or in-progress state. On success OnCollect updates the
 * local entry, credits currency and switches the row to collected.
 */
using UnityEngine;
using DarkTonic.MasterAudio;
using ZallaDexLogin;
using TextLocalization;

public class TrophyButt : MBehaviour
{
  public CheckinButt rewardSprite;
  public UILabel desLabel;
  public UISprite collectButton;
  public UILabel collectLabel;
  static string ON = "ShowBtn_Red";
  static string OFF = "ShowBtn_Gray";

  private int idx;
  private string trophyName;

  public void Setup(int trophyIdx)
  {
    idx = trophyIdx;
    trophyName = TrophyPanel.Trophy[trophyIdx].TrophyName;
    desLabel.text = TrophyPanel.Trophy[trophyIdx].TrophyName.text();

    // Amounts below 2 show no quantity. Currency 0 shows the plain number, and other rewards use
    // N0 grouping.
    if (TrophyPanel.Trophy[trophyIdx].reward.amount < 2)
    {
      rewardSprite.qtyLabel.text = string.Empty;
    }
    else if (TrophyPanel.Trophy[trophyIdx].reward.rewardType == 0 && TrophyPanel.Trophy[trophyIdx].reward.rewardEnum == 0)
    {
      rewardSprite.qtyLabel.text = 'x' + TrophyPanel.Trophy[trophyIdx].reward.amount.ToString();
    }
    else
    {
      rewardSprite.qtyLabel.text = 'x' + TrophyPanel.Trophy[trophyIdx].reward.amount.ToString("N0");
    }
    if (TrophyPanel.Trophy[trophyIdx].reward.rewardType == 0)
    {
      rewardSprite.itemSprite.SetSprite(CheckinTab.currencySpriteInfo[TrophyPanel.Trophy[trophyIdx].reward.rewardEnum]);
      rewardSprite.Setup(CheckinTab.currencyString[TrophyPanel.Trophy[trophyIdx].reward.rewardEnum],-1);
    }
    else
    {
      rewardSprite.itemSprite.SetSprite(CheckinTab.itemSpriteInfo[TrophyPanel.Trophy[trophyIdx].reward.item]);
      rewardSprite.Setup(TrophyPanel.Trophy[trophyIdx].reward.item,-1);
    }
    rewardSprite.tick.enabled = TrophyPanel.Trophy[trophyIdx].collected;
    // Collected is checked before achieved and the collider follows the sprite, so only an
    // achieved, unclaimed trophy can be tapped.
    if (TrophyPanel.Trophy[trophyIdx].collected)
    {
      collectLabel.text = "collected".text();
      collectButton.spriteName = OFF;
      collectButton.collider.enabled = false;
      return;
    }
    if (TrophyPanel.Trophy[trophyIdx].achieved)
    {
      collectLabel.text = "collect".text();
      collectButton.spriteName = ON;
      collectButton.collider.enabled = true;
      return;
    }
    collectLabel.text = TrophyPanel.Trophy[trophyIdx].progress;
    collectButton.spriteName = OFF;
    collectButton.collider.enabled = false;
  }

  public void Collect()
  {
    Loading.Show();
    GameServer.trophyQuery(trophyName, OnCollect);
  }
  private void OnCollect(string error, string message)
  {
    Loading.Hide();

    // This is reset even when the claim fails, and on failure the row is left unchanged.
    TrophyPanel.alerted = false;
    if (error != null)
    {
      return;
    }
    // The local entry is marked so the next Refresh shows this row as collected.
    TrophyPanel.Trophy[idx].collected = true;

    Reward reward = TrophyPanel.Trophy[idx].reward;
    MasterAudio.PlaySoundAndForget("Get");

    if (reward.rewardType == 0)
    { // Currency
      // Currency is credited locally; an item reward only produces a notice here.
      PxSave.earnCurrency((InGameCurrency)reward.rewardEnum, reward.amount);
      if (reward.rewardEnum == 0)
      {
        TextEffect.Notice("earn" .text() + ' ' + reward.amount.ToString() + ' ' + CheckinTab.currencyString[reward.rewardEnum].text());
      }
      else
      {
        TextEffect.Notice("earn" .text() + ' ' + reward.amount.ToString("N0") + ' ' + CheckinTab.currencyString[reward.rewardEnum].text());
      }
    }
    else
    { // Item
      TextEffect.Notice("earn" .text() + " [0000D4]" + reward.item.text());
    }
    rewardSprite.tick.enabled = true;
    collectLabel.text = "collected".text();
    collectButton.spriteName = OFF;
    collectButton.collider.enabled = false;
  }

}
