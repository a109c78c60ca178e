using UnityEngine;
using SimpleJSON;
using GameSecurity;
using SystemSettings;

/// <summary>
/// The player's save: the local copy of the account (currencies, level, names and IDs), the chosen
/// wallpaper and tile back, and the settings. The server is the authority; callers change the copy
/// after the server has accepted a change, and the copy is kept in PlayerPrefs as one JSON string.
/// </summary>
public class PxSave
{
	const string prefsKey = "PxSave";

	/// <summary>Never null: a fresh save until load() reads the stored one.</summary>
	public static PxSave instance = new PxSave();

	public safeInt coin;
	public safeInt gem;
	public safeInt credit;
	public safeInt win;
	public safeInt betTotal;
	public safeInt level = 1;
	public safeInt xp;

	// null until known: PxLogin gives a guest without a name "HrPlayer", a null title shows none,
	// and a null wallpaper or tile back keeps the scene's own.
	public string playerName;
	public string playerTitle;
	public string playerID;
	public string fbID;
	public string googleID;
	public string wallpaper;
	public string tileback;

	/// <summary>
	/// Reads the stored save and its settings; a missing or broken one gives a fresh save and
	/// leaves the settings as they are.
	/// </summary>
	public static void load()
	{
		instance = new PxSave();
		if(!PlayerPrefs.HasKey(prefsKey)) return;
		JSONNode n;
		try { n = JSON.Parse(PlayerPrefs.GetString(prefsKey)); }
		catch(System.Exception e) { Debug.LogWarning("PxSave: stored save unreadable, starting fresh: " + e.Message); return; }
		if(n == null) return;

		instance.coin = n["coin"].AsInt;
		instance.gem = n["gem"].AsInt;
		instance.credit = n["credit"].AsInt;
		instance.win = n["win"].AsInt;
		instance.betTotal = n["betTotal"].AsInt;
		if(n["level"] != null) instance.level = n["level"].AsInt;
		instance.xp = n["xp"].AsInt;
		instance.playerName = Text(n["playerName"]);
		instance.playerTitle = Text(n["playerTitle"]);
		instance.playerID = Text(n["playerID"]);
		instance.fbID = Text(n["fbID"]);
		instance.googleID = Text(n["googleID"]);
		instance.wallpaper = Text(n["wallpaper"]);
		instance.tileback = Text(n["tileback"]);

		SettingData s = SettingData.instance;
		if(n["language"] != null) s.language = n["language"].Value;
		if(n["musicVolume"] != null) s.musicVolume = n["musicVolume"].AsFloat;
		if(n["sfxVolume"] != null) s.sfxVolume = n["sfxVolume"].AsFloat;
		if(n["sensitivity"] != null) s.sensitivity = n["sensitivity"].AsFloat;
	}

	static string Text(JSONNode node)
	{
		return node == null ? null : node.Value;
	}

	/// <summary>
	/// Stores the save together with the current settings (language, volumes, speed).
	/// </summary>
	public static void save()
	{
		JSONClass n = new JSONClass();
		n["coin"].AsInt = instance.coin;
		n["gem"].AsInt = instance.gem;
		n["credit"].AsInt = instance.credit;
		n["win"].AsInt = instance.win;
		n["betTotal"].AsInt = instance.betTotal;
		n["level"].AsInt = instance.level;
		n["xp"].AsInt = instance.xp;
		// Null names are left out, so they load back as null.
		if(instance.playerName != null) n["playerName"] = instance.playerName;
		if(instance.playerTitle != null) n["playerTitle"] = instance.playerTitle;
		if(instance.playerID != null) n["playerID"] = instance.playerID;
		if(instance.fbID != null) n["fbID"] = instance.fbID;
		if(instance.googleID != null) n["googleID"] = instance.googleID;
		if(instance.wallpaper != null) n["wallpaper"] = instance.wallpaper;
		if(instance.tileback != null) n["tileback"] = instance.tileback;

		SettingData s = SettingData.instance;
		n["language"] = s.language;
		n["musicVolume"].AsFloat = s.musicVolume;
		n["sfxVolume"].AsFloat = s.sfxVolume;
		n["sensitivity"].AsFloat = s.sensitivity;

		PlayerPrefs.SetString(prefsKey, n.ToString());
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Forgets the player (logout, restart): a fresh save replaces the stored one; settings stay.
	/// </summary>
	public static void Reset()
	{
		instance = new PxSave();
		save();
	}

	/// <summary>
	/// Adds an amount the server has already granted, then stores the save and refreshes the HUD.
	/// </summary>
	public static void earnCurrency(InGameCurrency currency, int amount)
	{
		switch(currency)
		{
			case InGameCurrency.coin: instance.coin = instance.coin + amount; break;
			case InGameCurrency.gem: instance.gem = instance.gem + amount; break;
			case InGameCurrency.credit: instance.credit = instance.credit + amount; break;
			case InGameCurrency.BetTotal: instance.betTotal = instance.betTotal + amount; break;
			default:
				// Tickets are items kept by the server only.
				Debug.Log("PxSave: " + currency + " is kept on the server");
				return;
		}
		Changed();
	}

	public static void pay(ItemCost cost)
	{
		pay(cost.currency, cost.amount);
	}

	/// <summary>
	/// Takes off an amount the server has already charged.
	/// </summary>
	public static void pay(InGameCurrency currency, int amount)
	{
		earnCurrency(currency, -amount);
	}

	public static bool canAfford(ItemCost cost)
	{
		return Balance(cost.currency) >= cost.amount;
	}

	static int Balance(InGameCurrency currency)
	{
		switch(currency)
		{
			case InGameCurrency.coin: return instance.coin;
			case InGameCurrency.gem: return instance.gem;
			case InGameCurrency.credit: return instance.credit;
			case InGameCurrency.BetTotal: return instance.betTotal;
		}
		return 0;
	}

	/// <summary>
	/// The game runs at the speed setting (1 is normal); a speed of 0 or below would stop it, so it
	/// runs at normal speed then.
	/// </summary>
	public static void SetGameSpeed(float sensitivity)
	{
		Time.timeScale = sensitivity > 0f ? sensitivity : 1f;
	}

	/// <summary>
	/// Adds horse-race experience the server has granted.
	/// </summary>
	public static void HRxp(int amount)
	{
		instance.xp = instance.xp + amount;
		Changed();
	}

	/// <summary>
	/// The bet total the server holds after the round's report.
	/// </summary>
	public static void Bettotal(int total)
	{
		instance.betTotal = total;
		Changed();
	}

	/// <summary>
	/// Takes the server's stats (GameServer.playerStats) as the player's values; fields the server
	/// has not sent keep their value.
	/// </summary>
	public static void UpdateStats(JSONNode stats)
	{
		if(stats == null) return;
		if(stats["coin"] != null) instance.coin = stats["coin"].AsInt;
		if(stats["gem"] != null) instance.gem = stats["gem"].AsInt;
		if(stats["credit"] != null) instance.credit = stats["credit"].AsInt;
		if(stats["win"] != null) instance.win = stats["win"].AsInt;
		if(stats["BetTotal"] != null) instance.betTotal = stats["BetTotal"].AsInt;
		if(stats["playerLvl"] != null) instance.level = stats["playerLvl"].AsInt;
		if(stats["xp"] != null) instance.xp = stats["xp"].AsInt;
		Changed();
	}

	/// <summary>
	/// The wallpaper and tile back are shown only while the player owns them: one the server's item
	/// list no longer holds goes back to the scene's own.
	/// </summary>
	public void FetchItem()
	{
		if(wallpaper != null && ZallaDexLogin.GameServer.ItemList[wallpaper] == null) wallpaper = null;
		if(tileback != null && ZallaDexLogin.GameServer.ItemList[tileback] == null) tileback = null;
	}

	static void Changed()
	{
		save();
		if(PxHUD.instance != null) PxHUD.instance.updateHUD();
	}
}
