/*
 * Builds the 28-day check-in calendar from the server's player info and reward list, and claims
 * today's reward. OnEnable works out the current day, sets the ticks, quantity labels and
 * tooltips, then calls Collect when a check-in is pending. Collect sends the check-in request, and
 * OnCheckin grants the reward locally, announces it and reruns OnEnable to redraw. The static
 * instance lets calendar buttons route presses here, and firstOpen tells OnDisable to hand control
 * back to the HUD.
 */
using UnityEngine;
using System.Collections.Generic;
using ZallaDexLogin;

public class CheckinTab : MonoBehaviour
{
	public static bool firstOpen=false;
	public static CheckinTab instance;
	public UILabel dayLabel;
	public CheckinButt[] buttons = new CheckinButt[28];
	public static Dictionary<int, SpriteInfo> currencySpriteInfo = new Dictionary<int, SpriteInfo>
	{
		{ 0, new SpriteInfo("Alto_Coin",64,56) }, 
		{ 2, new SpriteInfo("Coin_Few",40,56) }, 
		{ 3, new SpriteInfo("GG01",98,110) }, 
		{ 5, new SpriteInfo("GG01c",98,110) },
	};
	public static Dictionary<string, SpriteInfo> itemSpriteInfo = new Dictionary<string, SpriteInfo>
	{
		{ "CONSUM001C", new SpriteInfo("03",110,110) }, 
		{ "CONSUM001A", new SpriteInfo("01",110,110) }, 
		{ "CONSUM002A", new SpriteInfo("04",110,100) }, 
		{ "CONSUM002C", new SpriteInfo("06",110,100) }, 
		{ "CONSUM003C", new SpriteInfo("07",115,90) }, 
		{ "CONSUM003A", new SpriteInfo("09",115,90) }, 
		{ "CONSUM008C", new SpriteInfo("26",80,90) }, 
		{ "CONSUM009C", new SpriteInfo("27",80,90) }, 
		{ "CONSUM006A", new SpriteInfo("25",38,90) }, 
		{ "CONSUM006C", new SpriteInfo("23",38,90) }, 
		{ "CONSUM005C", new SpriteInfo("20",38,90) }, 
		{ "CONSUM005A", new SpriteInfo("22",38,90) }, 
		{ "CONSUM007C", new SpriteInfo("16",38,90) }, 
		{ "CONSUM004A", new SpriteInfo("19",38,90) }, 
		{ "CONSUM004C", new SpriteInfo("17",38,90) },
	};

	/// <summary>
	/// One-based number of the calendar's current day, capped at 28; button index day-1 is today's
	/// cell.
	/// </summary>
	int day=0;

	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// Indexed by a currency reward's rewardEnum; the strings double as localization keys for
	/// tooltips and notices.
	/// </summary>
	public static string[] currencyString = {"coin", "credit", "gem", "tickC", "tickR", "tickG"};

	void OnEnable()
	{
		// Example: checkinRow 4 with canCheckin true gives day 5, so button index 4 is the pending
		// cell.
		day = GameServer.playerInfo.checkinRow + (GameServer.playerInfo.canCheckin==true ? 1 : 0);
		if(day>28) day = 28;
		// Earlier days are always ticked and later ones cleared, as the calendar starts again after
		// day 28. Today is ticked only once it has been collected; with day 0, index -1 would fail.
		for(int i=0;i<buttons.Length;i++)
		{ buttons[i].tick.enabled = i<day-1; }
		if(!GameServer.playerInfo.canCheckin)
		{ buttons[day-1].tick.enabled = true; }
		
		// Bounded by both arrays, so a shorter reward list leaves the remaining buttons as they
		// were.
		for(int i=0;i<buttons.Length && i<GameServer.CheckinList.Length;i++)
		{
            // Amounts under 2 show no quantity; coin rewards (type 0, enum 0) print plainly and
            // all others use "N0" grouping, e.g. x1,000.
            if(GameServer.CheckinList[i].amount < 2)
            {
                buttons[i].qtyLabel.text = string.Empty;
            }
            else
            {
                if(GameServer.CheckinList[i].rewardType==0 && GameServer.CheckinList[i].rewardEnum==0)
                    buttons[i].qtyLabel.text = 'x'+GameServer.CheckinList[i].amount.ToString();
                    else buttons[i].qtyLabel.text = 'x'+GameServer.CheckinList[i].amount.ToString("N0");
            }
			if(GameServer.CheckinList[i].rewardType==0) buttons[i].Setup(currencyString[GameServer.CheckinList[i].rewardEnum], i);
			else buttons[i].Setup(GameServer.CheckinList[i].item, i);
		}

		// Auto-collects on open; passing day-1 satisfies Collect's today-only check.
		if(GameServer.playerInfo.canCheckin) Collect(day-1);
	}

	void OnDisable()
	{
		UITooltip.Hide();
		// firstOpen is set by the HUD when it opened this panel at login, so closing it then
		// resumes the HUD's mail check.
		if(firstOpen) PxHUD.instance.FinishCheckin();
		firstOpen = false;
	}

	public void Collect(int _day)
	{
		if(!GameServer.playerInfo.canCheckin) return;
		// Only today's cell collects: index 4 passes only when day is 5.
		if(_day+1!=day) return;
		DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("Click");
		Loading.Show();
		GameServer.checkIn(OnCheckin);
	}

	void OnCheckin(string error, string message)
	{
		Loading.Hide();
		if(error==null)
		{
			// Read before OnEnable recomputes day, so it is the reward for the day just claimed.
			Reward r = GameServer.CheckinList[day-1];
			DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("Get");
			if(r.rewardType==0)
			{
				// Currency rewards are added to the local save here; item rewards only produce a
				// notice.
				PxSave.earnCurrency((InGameCurrency)r.rewardEnum, r.amount);
				if(r.rewardEnum==0)
					TextEffect.Notice(TextLocalization.Language.text("earn")+' '+r.amount.ToString()+' '+TextLocalization.Language.text(currencyString[r.rewardEnum]));
				else
					TextEffect.Notice(TextLocalization.Language.text("earn")+' '+r.amount.ToString("N0")+' '+TextLocalization.Language.text(currencyString[r.rewardEnum]));
			}
			else
			{
				TextEffect.Notice(TextLocalization.Language.text("earn")+ " [0000D4]" +TextLocalization.Language.text(r.item));
			}
			// Redraws the calendar, ticks and labels from the current server state.
			OnEnable();
		}
	}
}
