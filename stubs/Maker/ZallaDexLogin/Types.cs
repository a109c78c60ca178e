// Stand-in for the maker's ZallaDexLogin data types: what the game server client hands to the game.
using System;
using System.Collections.Generic;
using SimpleJSON;

namespace ZallaDexLogin
{
	public delegate void ZallaDexCallback(string error, string message);
	public delegate void ZallaDexProfileCallback(string error, string message);
	public delegate void ZallaDexBattleCallback(string error, JSONClass message);
	public delegate void ZallaDexStatsCallback(string error, string message, InGameCurrency field, int val);
	public delegate void ZallaDexPictureCallback(string error, UnityEngine.Texture2D pic);

	public enum StatsAction { earn, set }
	public enum FriendAction { search, add, confirm, delete, cxlAdd }

	public class StatsQuery
	{
		public StatsAction action;
		public string field;
		public float value;

		public StatsQuery(StatsAction action, string field, int value) { this.action = action; this.field = field; this.value = value; }
		public StatsQuery(StatsAction action, string field, float value) { this.action = action; this.field = field; this.value = value; }
	}

	/// <summary>rewardType 0: currency number rewardEnum (coin, credit, gem, tickC, tickR, tickG); else the item named.</summary>
	public class Reward
	{
		public int rewardType;
		public int rewardEnum;
		public int amount;
		public string item;

		public static Reward Currency(int rewardEnum, int amount) { return new Reward { rewardEnum = rewardEnum, amount = amount }; }
		public static Reward Item(string item, int amount = 1) { return new Reward { rewardType = 1, item = item, amount = amount }; }
	}

	/// <summary>A mission or trophy as one player sees it: the stat it counts, its reward and state.</summary>
	public class Trophy
	{
		public string TrophyName;
		public string field;
		public Reward reward;
		public bool achieved;
		public bool collected;
		public string progress;
	}

	public class DailyMission : Trophy { }

	public class Hero { public string type = "HR01"; }

	/// <summary>Another player as a list shows him: friendship 0 asked me, 1 I asked him, 2 friends.</summary>
	public class Friend
	{
		public int id;
		public string nick;
		public string fbid;
		public int level;
		public int friendship;
		public DateTime lastSeen;
		public Hero hero = new Hero();
	}

	public class MailEntry
	{
		public int id;
		public string sender;
		public string subject;
		public string message;
		public int coin;
		public bool isRead;
		public DateTime time;
	}

	public class BuildEntry
	{
		public DateTime cooldown;
	}

	/// <summary>A read-only string table: a missing key gives null.</summary>
	public class KeyTable
	{
		Func<string, string> get;
		public KeyTable(Func<string, string> get) { this.get = get; }
		public string this[string key] { get { return key == null ? null : get(key); } }
	}

	public class Room
	{
		public string id;
		public string pid;
		public bool finished;
	}

	/// <summary>One account of the stand-in server; GameServer.playerInfo is the signed-in one.</summary>
	public class PlayerInfo
	{
		public string pid = string.Empty;
		public string nick = string.Empty;
		public string fbID = string.Empty;
		public string googleID = string.Empty;
		public string password = string.Empty;
		public string device = string.Empty;
		public string language = "en";
		public int checkinRow;
		public int checkinRewardO;
		public DateTime lastCheckin = DateTime.MinValue;
		public DateTime lastDice = DateTime.MinValue;
		public DateTime lastSeen;
		public Dictionary<string, int> stats = new Dictionary<string, int>();
		public Dictionary<string, int> items = new Dictionary<string, int>();
		public DateTime dailyDay = DateTime.MinValue;
		public Dictionary<string, int> dailyBase = new Dictionary<string, int>();
		public HashSet<string> dailyCollected = new HashSet<string>();
		public HashSet<string> trophiesCollected = new HashSet<string>();
		public HashSet<string> friends = new HashSet<string>();
		public HashSet<string> requestsIn = new HashSet<string>();
		public HashSet<string> requestsOut = new HashSet<string>();
		public List<MailEntry> mail = new List<MailEntry>();
		public List<BuildEntry> builds = new List<BuildEntry>();

		public bool canCheckin { get { return pid.Length > 0 && lastCheckin.Date != GameServer.ServerTime.Date; } }
		public int Stat(string key) { int v; return stats.TryGetValue(key, out v) ? v : 0; }
		public void Add(string key, int value) { stats[key] = Stat(key) + value; }
	}
}
