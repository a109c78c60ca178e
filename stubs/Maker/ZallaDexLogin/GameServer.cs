// Stand-in for the maker's ZallaDexLogin game-server client: a plain in-memory server with one world, answering on a later frame.
//
// Test hooks:
//   GameServer.Reset()              fresh world (the players below), no session, default IMEI/FB/Google ids, no time offset.
//   GameServer.world                the world: world.players (PlayerInfo accounts: stats, items, mail, friends,
//                                   requestsIn/requestsOut, check-in, missions), world.rooms (unfinished rooms),
//                                   world.battles (reported battles), world.Find(pid).
//   GameServer.IMEI                 this device's id (qlogin/rlogin/FB/Google bind the account to it).
//   GameServer.fbUserID, googleUserID  the identities that loginFB/loginGoogle/bindFB/bindG sign in with.
//   GameServer.timeOffset           added to the clock: ServerTime = UtcNow + timeOffset (e.g. a day later).
//   GameServer.language             the session language.
// Initial world: see Reset (recovery ID / password): Alice 100.200.300 / alice1, Bob 123.456.789 / bob22,
//   Chen 234.567.891 / chen33, Yuki 345.678.912 / yuki44 (Facebook 100000000000777), Dave 456.789.123 / dave55.
// Every call answers (error, message) through its callback via Player.Later; error == null on success.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using SimpleJSON;
using UnityEngine;

namespace ZallaDexLogin
{
	public class World
	{
		public List<PlayerInfo> players = new List<PlayerInfo>();
		public List<Room> rooms = new List<Room>();
		public List<KeyValuePair<string, string>> battles = new List<KeyValuePair<string, string>>();	// pid, report JSON
		public int nextPid = 600100001;
		public int nextMailId = 1;
		public System.Random random = new System.Random(1234);

		public PlayerInfo Find(string pid) { return players.FirstOrDefault(p => p.pid == pid); }
	}

	public static class GameServer
	{
		class Refused : Exception { public Refused(string message) : base(message) { } }

		public const int CoinsPerGem = 100;
		static readonly string[] currencyKeys = { "coin", "credit", "gem", "tickC", "tickR", "tickG" };

		public static World world;
		public static string IMEI;
		public static string fbUserID, googleUserID;
		public static TimeSpan timeOffset;
		public static string language = "en";
		public static string gameID = string.Empty;
		public static string GameID { get { return gameID; } }
		public static DateTime ServerTime { get { return DateTime.UtcNow + timeOffset; } }

		static PlayerInfo me, nobody;
		static Dictionary<string, Texture2D> pictures = new Dictionary<string, Texture2D>();

		// What the game reads back (refreshed after every answer).
		public static JSONClass playerStats;
		public static Reward[] CheckinList;
		public static DailyMission[] Daily;
		public static Trophy[] Trophy;
		public static Friend[] FriendList, InviteList, FriendSearched;
		public static MailEntry[] Mail;
		public static BuildEntry[] BuildList;

		public static PlayerInfo playerInfo { get { return me ?? (nobody ??= new PlayerInfo()); } }
		/// <summary>Titles and items owned: count, or null when not owned.</summary>
		public static KeyTable ItemList { get { return new KeyTable(k => me != null && me.items.TryGetValue(k, out int v) ? v.ToString() : null); } }
		/// <summary>The player's stats by name, or null when never counted.</summary>
		public static KeyTable Achieve { get { return new KeyTable(k => me != null && me.stats.TryGetValue(k, out int v) ? v.ToString() : null); } }
		public static Texture2D ProfilePic { get { return me != null && me.fbID.Length > 0 ? Picture(me.fbID) : null; } }

		// name, stat counted, target, reward. 'D' daily (counted from the start of the day), 'M' trophies (all time).
		static readonly (string name, string field, int target, Reward reward)[] missions =
		{
			("D01", "race", 3, Reward.Currency(0, 500)),
			("D02", "win", 1, Reward.Currency(2, 5)),
			("D03", "betCoinTotalOneDay", 1000, Reward.Currency(3, 1)),
			("D04", "ONEWIN", 500, Reward.Item("CONSUM001A")),
			("M1", "win", 1, Reward.Currency(0, 1000)),
			("M10", "TWOWIN", 10000, Reward.Currency(2, 100)),
			("M11", "race", 500, Reward.Currency(5, 3)),
			("M2", "win", 10, Reward.Currency(2, 10)),
			("M3", "win", 50, Reward.Currency(2, 50)),
			("M4", "playerLvl", 5, Reward.Currency(0, 5000)),
			("M5", "playerLvl", 10, Reward.Item("CONSUM003A")),
			("M6", "race", 100, Reward.Currency(3, 5)),
		};

		static GameServer()
		{
			CheckinList = new Reward[28];
			int[][] days = {
				new[] {0, 1000}, new[] {0, 1500}, new[] {2, 5}, null, new[] {0, 2000}, new[] {3, 1}, new[] {2, 10},
				new[] {0, 2500}, new[] {1, 100}, null, new[] {0, 3000}, new[] {4, 1}, new[] {2, 15}, null,
				new[] {0, 3500}, new[] {1, 200}, new[] {5, 1}, null, new[] {0, 4000}, new[] {2, 20}, null,
				new[] {0, 5000}, new[] {3, 2}, null, new[] {0, 6000}, new[] {2, 30}, null, new[] {2, 50} };
			string[] items = { "CONSUM001A", "CONSUM002A", "CONSUM003A", "CONSUM004A", "CONSUM005C", "CONSUM006A", "CONSUM008C" };
			for(int i = 0, n = 0; i < 28; i++)
				CheckinList[i] = days[i] != null ? Reward.Currency(days[i][0], days[i][1]) : Reward.Item(items[n++]);
			Reset();
		}

		/// <summary>Test hook: a fresh world with the shipped players, and no session.</summary>
		public static void Reset()
		{
			world = new World();
			IMEI = "358240051111110";
			fbUserID = "100000000000001";
			googleUserID = "g-104000000000001";
			timeOffset = TimeSpan.Zero;
			language = "en";
			me = null;
			nobody = null;
			pictures.Clear();
			FriendSearched = new Friend[0];
			DateTime now = ServerTime;
			PlayerInfo alice = Account("100.200.300", "Alice|TLE00001", "alice1", "device-alice", 2400, 52000, 120, now.AddMinutes(-10));
			PlayerInfo bob = Account("123.456.789", "Bob", "bob22", "device-bob", 500, 8000, 15, now.AddHours(-5));
			PlayerInfo chen = Account("234.567.891", "陳小明|TLE00002", "chen33", "device-chen", 8000, 150000, 300, now.AddDays(-3));
			PlayerInfo yuki = Account("345.678.912", "ゆき", "yuki44", "device-yuki", 45, 3000, 0, now.AddSeconds(-30));
			PlayerInfo dave = Account("456.789.123", "Dave", "dave55", "device-dave", 0, 10000, 10, now.AddDays(-2));
			yuki.fbID = "100000000000777";
			alice.stats["win"] = 85; alice.stats["race"] = 240;
			chen.stats["win"] = 400; chen.stats["race"] = 1200;
			alice.items["TLE00001"] = 1; alice.items["TLE00003"] = 1; chen.items["TLE00002"] = 1;
			alice.trophiesCollected.Add("M1");
			alice.checkinRow = 5;
			foreach(PlayerInfo o in new[] { bob, yuki }) { alice.friends.Add(o.pid); o.friends.Add(alice.pid); }
			chen.requestsOut.Add(alice.pid); alice.requestsIn.Add(chen.pid);
			alice.requestsOut.Add(dave.pid); dave.requestsIn.Add(alice.pid);
			alice.mail.Add(new MailEntry { id = world.nextMailId++, sender = bob.pid, subject = "Hi", message = "Race tonight?", time = now.AddHours(-6) });
			alice.mail.Add(new MailEntry { id = world.nextMailId++, sender = yuki.pid, subject = "Thanks", message = "Good luck!", coin = 200, isRead = true, time = now.AddDays(-1) });
			Sync();
		}

		static PlayerInfo Account(string pid, string nick, string password, string device, int xp, int coin, int gem, DateTime lastSeen)
		{
			PlayerInfo p = new PlayerInfo { pid = pid, nick = nick, password = password, device = device, lastSeen = lastSeen };
			p.stats["coin"] = coin; p.stats["gem"] = gem; p.stats["credit"] = 0; p.stats["xp"] = xp; p.stats["win"] = 0;
			p.stats["playerLvl"] = Level(xp);
			p.items["TLE00000"] = 1;
			p.builds.Add(new BuildEntry { cooldown = lastSeen });
			world.players.Add(p);
			return p;
		}

		static PlayerInfo NewAccount(string nick)
		{
			int id = world.nextPid++;
			string pid = FormatPid(id);
			if(string.IsNullOrEmpty(nick)) nick = "HrPlayer" + (id % 10000);
			const string chars = "abcdefghjkmnpqrstuvwxyz23456789";
			string password = new string(Enumerable.Range(0, 6).Select(i => chars[world.random.Next(chars.Length)]).ToArray());
			return Account(pid, nick, password, IMEI, 0, 10000, 10, ServerTime);
		}

		public static int Level(int xp) { return Math.Max(1, (int)Math.Sqrt(xp / 5.0)); }
		static string FormatPid(int id) { string s = id.ToString(); return s.Substring(0, 3) + '.' + s.Substring(3, 3) + '.' + s.Substring(6, 3); }

		/// <summary>A player by ID: "ddd.ddd.ddd", nine digits, ASCII or full-width.</summary>
		static PlayerInfo FindById(string id)
		{
			string digits = Digits(id);
			return digits.Length == 9 ? world.Find(FormatPid(int.Parse(digits))) : null;
		}

		static string Digits(string s)
		{
			if(s == null) return string.Empty;
			string d = new string(s.Where(c => c != '.').Select(c => c >= '０' && c <= '９' ? (char)('0' + c - '０') : c).ToArray());
			return d.All(char.IsAsciiDigit) ? d : string.Empty;
		}

		static Texture2D Picture(string fbid)
		{
			if(!pictures.TryGetValue(fbid, out Texture2D pic) || pic == null)
			{
				pic = new Texture2D(50, 50);
				pic.name = "fb" + fbid;
				pictures[fbid] = pic;
			}
			return pic;
		}

		// ---- answering ----

		static void Call<T>(Func<T> work, Action<string, T> answer)
		{
			Player.Later(() => {
				string error = null;
				T message = default(T);
				try
				{
					if(me != null) RollDay(me);
					message = work();
				}
				catch(Refused r) { error = r.Message; }
				Sync();
				if(answer != null) answer(error, message);
			});
		}

		static void Call(Func<string> work, ZallaDexCallback cb) { Call(work, cb == null ? null : new Action<string, string>(cb)); }

		static PlayerInfo Me() { if(me == null) throw new Refused("Not logged in"); return me; }

		/// <summary>A new day restarts the daily counts, and a full calendar starts again.</summary>
		static void RollDay(PlayerInfo p)
		{
			if(p.dailyDay == ServerTime.Date) return;
			p.dailyDay = ServerTime.Date;
			p.dailyBase = new Dictionary<string, int>(p.stats);
			p.dailyCollected.Clear();
			if(p.checkinRow >= 28 && p.canCheckin) p.checkinRow = 0;
		}

		/// <summary>Refreshes what the game reads back from the signed-in player.</summary>
		static void Sync()
		{
			PlayerInfo p = me;
			playerStats = new JSONClass();
			if(p == null)
			{
				Daily = new DailyMission[0]; Trophy = new Trophy[0];
				FriendList = new Friend[0]; InviteList = new Friend[0];
				Mail = new MailEntry[0]; BuildList = new BuildEntry[0];
				return;
			}
			RollDay(p);
			p.stats["playerLvl"] = Level(p.Stat("xp"));
			foreach(KeyValuePair<string, int> s in p.stats) playerStats[s.Key].AsInt = s.Value;
			Daily = missions.Where(m => m.name[0] == 'D').Select(m => Mission<DailyMission>(p, m)).ToArray();
			Trophy = missions.Where(m => m.name[0] != 'D').Select(m => Mission<Trophy>(p, m)).ToArray();
			FriendList = p.requestsIn.Select(id => ToFriend(world.Find(id), 0)).Concat(p.friends.Select(id => ToFriend(world.Find(id), 2))).ToArray();
			InviteList = p.requestsOut.Select(id => ToFriend(world.Find(id), 1)).ToArray();
			Mail = p.mail.OrderByDescending(m => m.time).ToArray();
			BuildList = p.builds.ToArray();
		}

		static T Mission<T>(PlayerInfo p, (string name, string field, int target, Reward reward) m) where T : Trophy, new()
		{
			bool daily = m.name[0] == 'D';
			int value = p.Stat(m.field) - (daily && p.dailyBase.TryGetValue(m.field, out int b) ? b : 0);
			return new T { TrophyName = m.name, field = m.field, reward = m.reward,
				achieved = value >= m.target, collected = (daily ? p.dailyCollected : p.trophiesCollected).Contains(m.name),
				progress = Math.Min(value, m.target) + "/" + m.target };
		}

		static Friend ToFriend(PlayerInfo o, int friendship)
		{
			return new Friend { id = int.Parse(o.pid.Replace(".", string.Empty)), nick = o.nick, fbid = o.fbID,
				level = Level(o.Stat("xp")), friendship = friendship, lastSeen = o.lastSeen };
		}

		static void Apply(PlayerInfo p, Reward r)
		{
			if(r.rewardType == 0) p.Add(currencyKeys[r.rewardEnum], r.amount);
			else p.items[r.item] = (p.items.TryGetValue(r.item, out int n) ? n : 0) + r.amount;
		}

		// ---- session ----

		public static void setGame(string id, string version) { gameID = id; }
		public static void SetLang(string lang) { language = lang; if(me != null) me.language = lang; }

		public static void updatePKey(ZallaDexCallback cb)
		{
			Call(() => Convert.ToHexString(System.Security.Cryptography.RandomNumberGenerator.GetBytes(16)), cb);
		}

		/// <summary>Ends the session (the world stays).</summary>
		public static void Release()
		{
			me = null;
			FriendSearched = new Friend[0];
			Sync();
		}

		public static void getLanguage(ZallaDexCallback cb)
		{
			Call(() => TextLocalization.Language.ReadFile(language) ?? throw new Refused("Language not found"), cb);
		}

		static string SignIn(PlayerInfo p, string lang)
		{
			p.device = IMEI;
			p.lastSeen = ServerTime;
			me = p;
			SetLang(string.IsNullOrEmpty(lang) ? "en" : lang);
			PlayerPrefs.SetString("log", p.pid);
			PlayerPrefs.Save();
			RollDay(p);
			return TextLocalization.Language.ReadFile(language) ?? string.Empty;
		}

		/// <summary>Quick login: the account saved as "log" on this device, else a new account named nick.</summary>
		public static void qlogin(string nick, string lang, ZallaDexCallback cb)
		{
			Call(() => {
				PlayerInfo p = PlayerPrefs.HasKey("log") ? world.Find(PlayerPrefs.GetString("log")) : null;
				if(p != null && p.device != IMEI) throw new Refused("Device not matched");
				return SignIn(p ?? NewAccount(nick), lang);
			}, cb);
		}

		public static void loginFB(string lang, ZallaDexCallback cb)
		{
			Call(() => SignIn(world.players.FirstOrDefault(p => p.fbID == fbUserID) ?? Bound(NewAccount(null), fbUserID, null), lang), cb);
		}

		public static void loginGoogle(string lang, ZallaDexCallback cb)
		{
			Call(() => SignIn(world.players.FirstOrDefault(p => p.googleID == googleUserID) ?? Bound(NewAccount(null), null, googleUserID), lang), cb);
		}

		static PlayerInfo Bound(PlayerInfo p, string fb, string google) { p.fbID = fb ?? p.fbID; p.googleID = google ?? p.googleID; return p; }

		/// <summary>Recovery login: recovery ID (with or without dots) followed by the password; moves the account here.</summary>
		public static void rlogin(string idPass, string lang, ZallaDexCallback cb)
		{
			Call(() => {
				PlayerInfo p = world.players.FirstOrDefault(a => a.password.Length > 0 &&
					(idPass == a.pid + a.password || idPass == a.pid.Replace(".", string.Empty) + a.password));
				if(p == null) throw new Refused("Incorrect ID/Password");
				return SignIn(p, lang);
			}, cb);
		}

		// ---- profile ----

		public static void changeNick(string nick, ZallaDexProfileCallback cb)
		{
			Call(() => {
				if(string.IsNullOrEmpty(nick)) throw new Refused("Empty nick");
				return Me().nick = nick;
			}, cb == null ? null : new Action<string, string>(cb));
		}

		public static void bindFB(ZallaDexCallback cb) { Call(() => Bind(true), cb); }
		public static void bindG(ZallaDexCallback cb) { Call(() => Bind(false), cb); }

		static string Bind(bool fb)
		{
			PlayerInfo p = Me();
			string id = fb ? fbUserID : googleUserID;
			if((fb ? p.fbID : p.googleID).Length > 0) throw new Refused("Already bound");
			if(world.players.Any(o => (fb ? o.fbID : o.googleID) == id)) throw new Refused("Account already used");
			Bound(p, fb ? id : null, fb ? null : id);
			return id;
		}

		public static void LoadFbProfilePic(string fbid, ZallaDexPictureCallback cb)
		{
			Call(() => world.players.Any(o => o.fbID == fbid) ? Picture(fbid) : throw new Refused("Picture not found"),
				cb == null ? null : new Action<string, Texture2D>(cb));
		}

		// ---- stats and currency ----

		static int Change(StatsQuery q)
		{
			PlayerInfo p = Me();
			int value = (int)q.value;
			if(string.IsNullOrEmpty(q.field)) throw new Refused("No field");
			if(q.action == StatsAction.set) p.stats[q.field] = value;
			else
			{
				if(Array.IndexOf(currencyKeys, q.field) >= 0 && p.Stat(q.field) + value < 0) throw new Refused("Not enough " + q.field);
				p.Add(q.field, value);
			}
			p.stats["playerLvl"] = Level(p.Stat("xp"));
			return p.Stat(q.field);
		}

		public static void statsQuery(StatsQuery q, ZallaDexCallback cb) { Call(() => Change(q).ToString(), cb); }

		/// <summary>As statsQuery, answering also the field (as InGameCurrency) and its new value.</summary>
		public static void statsEasyQuery(StatsQuery q, ZallaDexStatsCallback cb)
		{
			Call(() => Change(q), (error, value) => {
				InGameCurrency field;
				Enum.TryParse(q.field, true, out field);
				if(cb != null) cb(error, error == null ? value.ToString() : null, field, value);
			});
		}

		public static void addXP(int xp, ZallaDexCallback cb) { Call(() => { Me().Add("xp", xp); return Level(me.Stat("xp")).ToString(); }, cb); }

		/// <summary>Gems to coins at CoinsPerGem; answers the coins gained.</summary>
		public static void currencyExchange(string from, string to, int amount, ZallaDexCallback cb)
		{
			Call(() => {
				PlayerInfo p = Me();
				if(from != "gem" || to != "coin") throw new Refused("Exchange not supported");
				if(amount <= 0) throw new Refused("Invalid amount");
				if(p.Stat("gem") < amount) throw new Refused("Not enough gem");
				p.Add("gem", -amount);
				p.Add("coin", amount * CoinsPerGem);
				return (amount * CoinsPerGem).ToString();
			}, cb);
		}

		/// <summary>Applies a battle report: objects {dataValue, inc "true" adds / cmp "true" keeps the larger / else sets}, "xp" and "coin" add; counts a race.</summary>
		public static void reportBattle(JSONClass report, ZallaDexBattleCallback cb)
		{
			string json = report == null ? "{}" : report.ToString();
			Call(() => {
				PlayerInfo p = Me();
				using(JsonDocument doc = JsonDocument.Parse(json))
				{
					foreach(JsonProperty e in doc.RootElement.EnumerateObject())
					{
						if(e.Value.ValueKind == JsonValueKind.Object)
						{
							int value = Number(e.Value, "dataValue");
							if(Text(e.Value, "inc") == "true") p.Add(e.Name, value);
							else if(Text(e.Value, "cmp") == "true") p.stats[e.Name] = Math.Max(p.Stat(e.Name), value);
							else p.stats[e.Name] = value;
						}
						else if(e.Name == "xp" || e.Name == "coin") p.Add(e.Name, Number(doc.RootElement, e.Name));
					}
				}
				p.Add("race", 1);
				world.battles.Add(new KeyValuePair<string, string>(p.pid, json));
				p.stats["playerLvl"] = Level(p.Stat("xp"));
				JSONClass stats = new JSONClass();
				foreach(KeyValuePair<string, int> s in p.stats) stats[s.Key].AsInt = s.Value;
				return stats;
			}, cb == null ? null : new Action<string, JSONClass>(cb));
		}

		static string Text(JsonElement o, string name)
		{
			if(!o.TryGetProperty(name, out JsonElement v)) return null;
			return v.ValueKind == JsonValueKind.String ? v.GetString() : v.GetRawText();
		}

		static int Number(JsonElement o, string name)
		{
			string s = Text(o, name);
			return double.TryParse(s, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double d) ? (int)d : 0;
		}

		public static void retreiveLeaderboard(string field, ZallaDexCallback cb)
		{
			Call(() => {
				Me();
				return string.Join("\n", world.players.OrderByDescending(o => o.Stat(field)).Take(50).Select(o => o.pid + "|" + o.nick + "|" + o.Stat(field)));
			}, cb);
		}

		// ---- check-in, missions, trophies ----

		/// <summary>Collects today's calendar reward once a day.</summary>
		public static void checkIn(ZallaDexCallback cb)
		{
			Call(() => {
				PlayerInfo p = Me();
				if(!p.canCheckin) throw new Refused("Already checked in");
				Reward r = CheckinList[p.checkinRow % 28];
				Apply(p, r);
				p.checkinRow++;
				p.lastCheckin = ServerTime;
				return p.checkinRow.ToString();
			}, cb);
		}

		/// <summary>The daily dice bonus: 100 coins per point of the three dice, once a day.</summary>
		public static void checkInMJ(int sum, ZallaDexCallback cb)
		{
			Call(() => {
				PlayerInfo p = Me();
				if(sum < 3 || sum > 18) throw new Refused("Invalid dice");
				if(p.lastDice.Date == ServerTime.Date) throw new Refused("Already checked in");
				p.lastDice = ServerTime;
				p.checkinRewardO = sum * 100;
				p.Add("coin", p.checkinRewardO);
				return p.checkinRewardO.ToString();
			}, cb);
		}

		public static void missionQuery(int type, ZallaDexCallback cb) { Call(() => { Me(); return missions.Length.ToString(); }, cb); }

		/// <summary>Answers how many daily missions are achieved and not yet collected.</summary>
		public static void dailyDoneQuery(ZallaDexCallback cb)
		{
			Call(() => { PlayerInfo p = Me(); return missions.Count(m => m.name[0] == 'D' && Mission<DailyMission>(p, m).achieved && !p.dailyCollected.Contains(m.name)).ToString(); }, cb);
		}

		public static void dailyQuery(string name, ZallaDexCallback cb) { Call(() => Collect(name, true), cb); }
		public static void trophyQuery(string name, ZallaDexCallback cb) { Call(() => Collect(name, false), cb); }

		static string Collect(string name, bool daily)
		{
			PlayerInfo p = Me();
			var m = missions.FirstOrDefault(x => x.name == name && (x.name[0] == 'D') == daily);
			if(m.name == null) throw new Refused("Mission not found");
			Trophy t = Mission<Trophy>(p, m);
			if(t.collected) throw new Refused("Already collected");
			if(!t.achieved) throw new Refused("Not achieved");
			(daily ? p.dailyCollected : p.trophiesCollected).Add(name);
			Apply(p, m.reward);
			return name;
		}

		// ---- mail and friends ----

		public static void getMail(ZallaDexCallback cb) { Call(() => Me().mail.Count(m => !m.isRead).ToString(), cb); }

		/// <summary>Sends mail; coins cost 5% more (rounded up) and travel with the mail. Answers "mailId|receiver".</summary>
		public static void sendMail(int receiver, string subject, string message, int coin, ZallaDexCallback cb)
		{
			Call(() => {
				PlayerInfo p = Me();
				PlayerInfo o = FindById(receiver.ToString());
				if(o == null) throw new Refused("Receiver not found");
				if(o == p) throw new Refused("Cannot mail yourself");
				if(coin < 0) throw new Refused("Invalid amount");
				int cost = coin + (int)Math.Ceiling(coin * 0.05f);
				if(p.Stat("coin") < cost) throw new Refused("Not enough coin");
				p.Add("coin", -cost);
				MailEntry mail = new MailEntry { id = world.nextMailId++, sender = p.pid,
					subject = subject, message = message, coin = coin, time = ServerTime };
				o.mail.Add(mail);
				return mail.id + "|" + o.pid;
			}, cb);
		}

		/// <summary>search: by ID or part of the name (into FriendSearched); add, confirm, delete (also refuses), cxlAdd: by ID, on both players.</summary>
		public static void friendQuery(FriendAction action, string target, ZallaDexCallback cb)
		{
			Call(() => {
				PlayerInfo p = Me();
				if(action == FriendAction.search)
				{
					string digits = Digits(target);
					FriendSearched = string.IsNullOrEmpty(target) ? new Friend[0] : world.players.Where(o => o != p &&
						(digits.Length > 0 ? o.pid.Replace(".", string.Empty) == digits : o.nick.Split('|')[0].IndexOf(target, StringComparison.OrdinalIgnoreCase) >= 0))
						.Select(o => ToFriend(o, p.friends.Contains(o.pid) ? 2 : p.requestsOut.Contains(o.pid) ? 1 : 0)).ToArray();
					return FriendSearched.Length.ToString();
				}
				PlayerInfo other = FindById(target);
				if(other == null) throw new Refused("Player not found");
				if(other == p) throw new Refused("Cannot befriend yourself");
				string id = other.pid;
				switch(action)
				{
				case FriendAction.add:
					if(p.friends.Contains(id)) throw new Refused("Already friends");
					if(p.requestsOut.Contains(id)) throw new Refused("Already invited");
					if(p.requestsIn.Contains(id)) Befriend(p, other);
					else { p.requestsOut.Add(id); other.requestsIn.Add(p.pid); }
					break;
				case FriendAction.confirm:
					if(!p.requestsIn.Contains(id)) throw new Refused("No friend request");
					Befriend(p, other);
					break;
				case FriendAction.delete:
					if(!p.friends.Contains(id) && !p.requestsIn.Contains(id)) throw new Refused("Not a friend");
					Unlink(p, other);
					break;
				case FriendAction.cxlAdd:
					if(!p.requestsOut.Contains(id)) throw new Refused("No friend request");
					Unlink(p, other);
					break;
				}
				return id;
			}, cb);
		}

		static void Befriend(PlayerInfo a, PlayerInfo b) { Unlink(a, b); a.friends.Add(b.pid); b.friends.Add(a.pid); }

		static void Unlink(PlayerInfo a, PlayerInfo b)
		{
			foreach(var (x, y) in new[] { (a, b), (b, a) })
			{
				x.friends.Remove(y.pid); x.requestsIn.Remove(y.pid); x.requestsOut.Remove(y.pid);
			}
		}
	}
}
