/*
 * Fills one daily-mission row from DailyPanel.Trophy and lets the player claim its reward. Setup
 * stores the index and mission name, draws the reward icon and quantity, and picks one of three
 * button states: collected, ready to collect or in progress. Collect sends the claim to
 * GameServer. On success its callback OnCollect marks the entry collected, credits currency and
 * switches the row to its collected look without calling Setup again.
 */
using UnityEngine;
using ZallaDexLogin;
using TextLocalization;
using DarkTonic.MasterAudio;

public class DailyButt : MBehaviour
{
  public CheckinButt rewardSprite;
  public UILabel desLabel;
  public UISprite collectButton;
  public UILabel collectLabel;
  /// <summary>
  /// Claim button sprites: ON when the reward can be taken, OFF for the collected and in-progress
  /// states.
  /// </summary>
  static string ON = "RecSearch_Btn";
  static string OFF = "Alto_SystemBtn_Lock";

  private int idx;
  private string trophyName;

  public void Setup(int trophyIdx)
  {
    idx = trophyIdx;
    trophyName = DailyPanel.Trophy[trophyIdx].TrophyName;
    desLabel.text = DailyPanel.Trophy[trophyIdx].TrophyName.text();

    // Amounts of 0 or 1 show no quantity. Currency 0 shows the plain number and anything else uses
    // N0 grouping, so 12000 shows as x12000 or as x12,000.
    if (DailyPanel.Trophy[trophyIdx].reward.amount < 2)
    {
      rewardSprite.qtyLabel.text = string.Empty;
    }
    else if (DailyPanel.Trophy[trophyIdx].reward.rewardType == 0 && DailyPanel.Trophy[trophyIdx].reward.rewardEnum == 0)
    {
      rewardSprite.qtyLabel.text = 'x' + DailyPanel.Trophy[trophyIdx].reward.amount.ToString();
    }
    else
    {
      rewardSprite.qtyLabel.text = 'x' + DailyPanel.Trophy[trophyIdx].reward.amount.ToString("N0");
    }
    // Type 0 is a currency indexed by rewardEnum, and any other type is an item looked up by name.
    if (DailyPanel.Trophy[trophyIdx].reward.rewardType == 0)
    {
      rewardSprite.itemSprite.SetSprite(CheckinTab.currencySpriteInfo[DailyPanel.Trophy[trophyIdx].reward.rewardEnum]);
      rewardSprite.Setup(CheckinTab.currencyString[DailyPanel.Trophy[trophyIdx].reward.rewardEnum],-1);
    }
    else
    {
      rewardSprite.itemSprite.SetSprite(CheckinTab.itemSpriteInfo[DailyPanel.Trophy[trophyIdx].reward.item]);
      rewardSprite.Setup(DailyPanel.Trophy[trophyIdx].reward.item,-1);
    }
    rewardSprite.tick.enabled = DailyPanel.Trophy[trophyIdx].collected;
    Debug.Log("===========DailyPanel.Trophy[ " + trophyIdx + " ].field = " + DailyPanel.Trophy[trophyIdx].field
        + "  Value = " + (string)GameServer.playerStats[DailyPanel.Trophy[trophyIdx].field]);
    Debug.Log("===========DailyPanel.Trophy[ " + trophyIdx + " ].collected = " + DailyPanel.Trophy[trophyIdx].collected
        + "  .achieved = " + DailyPanel.Trophy[trophyIdx].achieved);
    // Collected is checked before achieved, so a claimed mission never gets an enabled button. The
    // collider follows the sprite, so a grey button cannot be tapped.
    if (DailyPanel.Trophy[trophyIdx].collected)
    {
      collectLabel.text = "collected".text();
      collectButton.spriteName = OFF;
      collectButton.collider.enabled = false;
      return;
    }
    if (DailyPanel.Trophy[trophyIdx].achieved)
    {
      collectLabel.text = "collect".text();
      collectButton.spriteName = ON;
      collectButton.collider.enabled = true;
      return;
    }
    Debug.Log("===========DailyPanel.Trophy[ " + trophyIdx + " ].progress = " + DailyPanel.Trophy[trophyIdx].progress);
    collectLabel.text = DailyPanel.Trophy[trophyIdx].progress;
    collectButton.spriteName = OFF;
    collectButton.collider.enabled = false;
  }

  public void Collect()
  {
    Loading.Show();
    GameServer.dailyQuery(trophyName, OnCollect);
  }
  private void OnCollect(string error, string message)
  {
    Loading.Hide();

    // This is cleared before the error check, so a failed claim also resets DailyPanel.alerted.
    // The row then keeps its collect state.
    DailyPanel.alerted = false;
    if (error != null)
    {
      return;
    }
    // The local entry is marked so a later Setup of this row shows it as collected.
    DailyPanel.Trophy[idx].collected = true;

    Reward reward = DailyPanel.Trophy[idx].reward;
    MasterAudio.PlaySoundAndForget("Get");

    // Currency is credited locally; an item reward only gets a notice here.
    if (reward.rewardType == 0)
    { // Currency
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
