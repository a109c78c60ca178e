/*
 * Builds the horse-race scene under an inactive root, sets each component's fields by hand or
 * through Inspector.Fill, then activates the root in one step. Run logs a guest in, builds the
 * scene, and clicks through choosing a track, picking chips and placing bets. It then steps frames
 * until the result panel shows and betting returns, printing labels along the way. The static
 * fields hold what Build creates for Run to click or read, so Login and Build must run before
 * those clicks. RaceHost moves running horses each LateUpdate and turns forward crossings of
 * trigger faces into OnTriggerEnter messages in FixedUpdate.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The host's part for the horse-race scene: its objects as the scene holds them, wired as the
/// inspector would, then activated at once; a guest logs in through the boot scene first, as the
/// lobby has it. RaceHost stands in for what the engine adds: the run clip's root motion and the
/// trigger contacts.
/// </summary>
public static class RaceScene
{
	/// <summary>Units per second of the run clip at "addspeed" 1 (the 18 of PlayerNumClass.rangSpeed).</summary>
	public const float ClipSpeed = 18f;
	/// <summary>Where the recording trigger and the finish stand (250 to AddSpeedGo, then 290 more).</summary>
	public const float RecordX = 470f, FinishX = 540f;

	/// <summary>
	/// Set by Build and read by Run: the panels it checks and the buttons it clicks.
	/// </summary>
	public static GameObject mainLobby, trackLobby, betUI, chooseTrack, backButton;
	public static GameObject[] trackButtons, levelButtons;

	static GameObject Child(string name, GameObject parent) { return BootScene.Child(name, parent.transform); }
	/// <summary>
	/// Adds component T to a new child object called name, under parent.
	/// </summary>
	static T Part<T>(string name, GameObject parent) where T : Component { return Child(name, parent).AddComponent<T>(); }

	/// <summary>
	/// The click calls method by its name through EventDelegate, so renaming that method on the
	/// target breaks this wiring without a compile error.
	/// </summary>
	static GameObject Button(string name, GameObject parent, MonoBehaviour target, string method)
	{
		GameObject go = Child(name, parent);
		go.AddComponent<UIButton>().onClick.Add(new EventDelegate(target, method));
		return go;
	}

	/// <summary>A guest logs in through the boot scene and reaches the lobby (PxHUD).</summary>
	public static void Login()
	{
		BootScene.Register();
		SceneManager.LoadScene(0);
		Player.Frame(3);
		PxLogin guest = BootScene.LoginButton(PxLogin.LoginType.Normal);
		// Activates the button's parent unconditionally, because the guest button may sit in the
		// hidden set of login buttons.
		guest.transform.parent.gameObject.SetActive(true);
		UICamera.Click(guest.gameObject);
		// Run reads PxHUD.instance right after this, so the lobby has to open within these 300
		// frames.
		Player.RunUntil(() => PxHUD.instance != null, 300);
		Player.Frame(3);
	}

	public static void Build()
	{
		var root = new GameObject("Race");
		root.SetActive(false);
		mainLobby = Child("MainLobby", root);
		GameObject entry = Child("RaceEntry", root), buttons = Child("Buttons", root);
		trackLobby = Child("TrackLobby", root);
		betUI = Child("BetUI", root);
		GameObject control = Child("GameControl", root), playUI = Child("GamePlayUI", root), playModel = Child("GamePlayModel", root);
		foreach (GameObject go in new[] { trackLobby, betUI, playUI, playModel }) go.SetActive(false);

		// The eight horses, each with its animator (and its jockey's), starting on the line.
		var horses = new Animator[8];
		var anims = new Animator[16];
		var movers = new List<Collider>();
		for (int i = 0; i < 8; i++)
		{
			GameObject h = Child("horse" + (i + 1), playModel);
			// All horses start at x 0, one lane every 2 units along z, so lanes run from z 0 to z
			// 14.
			h.transform.position = new Vector3(0, 0, 2 * i);
			// Horse i and its jockey share one array: horses fill slots 0 to 7 and jockeys slots 8
			// to 15. PX_HR_Animator gets the same array.
			horses[i] = anims[i] = h.AddComponent<Animator>();
			anims[i + 8] = Child("jockey", h).AddComponent<Animator>();
			// Each horse is a mover, so RaceHost checks it against the triggers.
			movers.Add(h.AddComponent<Collider>());
		}
		PlayerNumClass race = Part<PlayerNumClass>("PlayCollenter", root);
		race.playclub = horses;
		race.anim = anims;
		race.playNum = Array.ConvertAll(horses, a => a.gameObject);
		race.playCollenter = race.gameObject;
		race.AddSpeedGo = 250;
		Inspector.Fill(race);
		// Cleared after Fill, so these fields end up null whatever Fill put in them.
		race.horseNo1 = race.horseNo2 = race.horseNo3 = race.horseNo4 = race.horseNo5 = race.horseNo6 = race.horseNo7 = race.horseNo8 = null;
		race.awardsResultsPanpal.SetActive(false);
		race.lastnum.transform.position = new Vector3(-5, 0.5f, 0);
		// With worldPositionStays false, the cube keeps its local placement and follows the race
		// camera.
		race.carEndCube.transform.SetParent(race._GameCamera.transform, false);
		// These objects are movers too, so they can cross the triggers. lastnum starts at x -5,
		// behind both of them.
		foreach (GameObject m in new[] { race.no_01, race.no_02, race.no_06, race.lastnum }) movers.Add(m.AddComponent<Collider>());
		Part<PX_HR_Animator>("PX_HR_Animator", playModel).anim = anims;
		// The recording trigger comes first and the finish second; host.triggers keeps that order.
		Collider rec = Trigger<RecTrigger>(playModel, RecordX), over = Trigger<OverTrigger>(playModel, FinishX);

		State state = control.AddComponent<State>();
		state.betUI = betUI;
		state.gamePlayUI = playUI;
		state.gamePlayModel = playModel;
		state.mainLobby = mainLobby;
		state.betUIcountTime = 15;
		state.countTime = 5;
		Inspector.Fill(state);
		state.gameplayNumberUI.SetActive(false);
		// Each of these scripts gets its own child, named after its type, before Fill wires it.
		foreach (Type t in new[] { typeof(closeplayFX), typeof(FiveSocreWin), typeof(Acc_PlayInfo), typeof(HorseInFo), typeof(Win_Panel_privew) })
			Inspector.Fill(Child(t.Name, control).AddComponent(t));
		RaceHost host = control.AddComponent<RaceHost>();
		host.horses = horses;
		host.movers = movers.ToArray();
		host.triggers = new[] { rec, over };

		// The track lobby: four tracks, the level test buttons, the track info pages.
		SetAiviteScene tracks = Part<SetAiviteScene>("SetAiviteScene", control);
		// All four track slots open the same betting UI.
		tracks.open = tracks.open2 = tracks.open3 = tracks.open4 = betUI;
		tracks.close = trackLobby;
		tracks.buttonClose = buttons;
		tracks.gamePlayScene = playModel;
		tracks.gamePlaySceneUI = playUI;
		Inspector.Fill(tracks);
		trackButtons = new GameObject[4];
		// Track 1 calls "openbetui" and the others add their number, so for i 2 the button calls
		// "openbetui3".
		for (int i = 0; i < 4; i++) trackButtons[i] = Button("track" + (i + 1), trackLobby, tracks, i == 0 ? "openbetui" : "openbetui" + (i + 1));
		LvLock lvLock = Part<LvLock>("LvLock", trackLobby);
		levelButtons = new[] { Button("up10", lvLock.gameObject, lvLock, "testUpLevel10"), Button("up20", lvLock.gameObject, lvLock, "testUpLevel20"), Button("up30", lvLock.gameObject, lvLock, "testUpLevel30") };
		PxHrInfo info = Part<PxHrInfo>("PxHrInfo", trackLobby);
		Inspector.Fill(info);
		info.tableBar.transform.position = new Vector3(-1.4f, 0, 0);
		GoToBetUI goBet = Part<GoToBetUI>("GoToBetUI", entry);
		goBet._lobby_Open = trackLobby;
		goBet._lobby_Close = mainLobby;
		Inspector.Fill(goBet);
		// Taken after Fill, which supplies _chooseScene; Run clicks it first to reach the track
		// lobby.
		chooseTrack = goBet._chooseScene;
		backlobby back = Part<backlobby>("BackLobby", betUI);
		back.openOBJ = trackLobby;
		back.closeOBJ = betUI;
		back.buttonCloseOBJ = buttons;
		back.gamePlaySceneOBJ = playModel;
		back.gamePlaySceneUIOBJ = playUI;
		back.gameObject.AddComponent<UIButton>().onClick.Add(new EventDelegate(back, "goBacklobby"));
		backButton = back.gameObject;

		// The betting UI: chips in four tier tables, the 36 bet cells with their odds labels.
		OnClickBetButton chips = betUI.AddComponent<OnClickBetButton>();
		chips.bet_UI = betUI;
		Inspector.Fill(chips);
		Tier(chips.TableS01, chips.Bet5_Collider, chips.Bet10_Collider, chips.Bet50_Collider, chips.Bet100_Collider, chips.Bet500_Collider);
		Tier(chips.TableS02, chips.Bet100_Collider_S02, chips.Bet300_Collider_S02, chips.Bet500_Collider_S02, chips.Bet750_Collider_S02, chips.Bet1000_Collider_S02);
		Tier(chips.TableS03, chips.Bet1000_Collider_S03, chips.Bet1250_Collider_S03, chips.Bet1500_Collider_S03, chips.Bet1750_Collider_S03, chips.Bet2000_Collider_S03_);
		Tier(chips.TableS04, chips.Bet2000_Collider_S04, chips.Bet3000_Collider_S04, chips.Bet4000_Collider_S04, chips.Bet5000_Collider_S04, chips.Bet8000_Collider_S04);
		GameObject board = Child("Board", betUI);
		NewBet bets = betUI.AddComponent<NewBet>();
		// Cell i is named bet_(i+1) and has an odds label child. Run finds those labels with
		// GameObject.Find, so these names have to stay unique in the scene.
		for (int i = 0; i < 36; i++)
		{
			bets.bet[i] = Child("bet_" + (i + 1), board);
			bets.bet[i].AddComponent<Collider>();
			Child("bet_" + (i + 1) + "_odds", bets.bet[i]).AddComponent<UILabel>();
		}
		Inspector.Fill(bets);
		Inspector.Fill(betUI.AddComponent<Bet>());
		HelpFile help = Part<HelpFile>("Help", betUI);
		help._allBetCollider = board;
		Inspector.Fill(help);
		// HelpFile tells its buttons apart by these names.
		help.title_horseInfoButton.name = "Title_HorseInfo_Text";
		help.title_BetTextButton.name = "Title_Bet_text";
		help.title_LotteryButton.name = "Title_Lottery_text";
		help._gobackPosition.name = "goback_position";
		help._gobackPosition2.name = "goback_position2";
		AutoBetButton auto = Part<AutoBetButton>("AutoBet", betUI);
		Inspector.Fill(auto);
		auto.autoClose.SetActive(false);
		ChangeTextRL scroll = Part<ChangeTextRL>("ChangeTextRL", betUI);
		Inspector.Fill(scroll);
		scroll.tableBar.transform.position = new Vector3(-1.4f, 0, 0);

		root.SetActive(true);
	}

	/// <summary>
	/// Moves each chip's collider under its tier's table.
	/// </summary>
	static void Tier(GameObject table, params GameObject[] chips)
	{
		foreach (GameObject c in chips) c.transform.SetParent(table.transform);
	}

	static Collider Trigger<T>(GameObject parent, float x) where T : Component
	{
		T t = Part<T>(typeof(T).Name, parent);
		// Every trigger sits at z 7, near the middle of the lanes.
		t.transform.position = new Vector3(x, 0, 7);
		Collider c = t.gameObject.AddComponent<Collider>();
		// The box spans 30 units in z so it covers all eight lanes, and its bounds.min.x is the
		// face RaceHost tests crossings against.
		c.size = new Vector3(1, 10, 30);
		return c;
	}

	/// <summary>The bet cell of a single (second 0) or of a pair of horses, as NewBet maps them.</summary>
	public static GameObject Cell(int first, int second = 0) { return NewBet.instance.bet[NewBet.MapUse[first][second]]; }

	/// <summary>Frames until the result panel shows: the race is over.</summary>
	public static bool RunRace()
	{
		// Gives up after 3000 frames and returns false; Run only prints a line then and carries
		// on.
		return Player.RunUntil(() => PlayerNumClass.instance.awardsResultsPanpal.activeSelf, 3000);
	}

	/// <summary>Frames until the count after the race has brought betting back.</summary>
	public static bool RunBackToBetting()
	{
		return Player.RunUntil(() => betUI.activeSelf && !PlayerNumClass.instance.awardsResultsPanpal.activeSelf, 600);
	}

	public static int Run()
	{
		// Uses a new directory for each run, so every run starts with empty PlayerPrefs.
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "race-example-" + Guid.NewGuid().ToString("N"), "prefs.json");
		Player.Reset();
		Login();
		Build();
		Console.WriteLine("login : " + PxHUD.instance.m_PlayerName.text + ", level " + PxSave.instance.level + ", coins " + PxSave.instance.coin);
		UICamera.Click(chooseTrack);
		// Track 2 is clicked first to show that a locked track leaves betting closed.
		UICamera.Click(trackButtons[1]);
		Console.WriteLine("track 2 (locked) opens betting: " + betUI.activeSelf);
		UICamera.Click(trackButtons[0]);
		Player.Frame(2);
		OnClickBetButton chips = OnClickBetButton.instance;
		NewBet nb = NewBet.instance;
		Console.WriteLine("track : " + chips.betChange.text + ", countdown " + State.instance.betUIsecondTens.spriteName + "/" + State.instance.betUIsecondDigis.spriteName);
		Console.Write("odds  :");
		for (int i = 0; i < 8; i++) Console.Write(" " + (i + 1) + "=" + GameObject.Find("bet_" + (i + 1) + "_odds").GetComponent<UILabel>().text);
		Console.WriteLine();
		// The chip picked last sets the stake of the cells clicked after it. Here single pnumNo1
		// takes 100, and the pair and single pnumNo8 take 50 each.
		UICamera.Click(chips.Bet100_Collider);
		UICamera.Click(Cell(NewBet.pnumNo1));
		UICamera.Click(chips.Bet50_Collider);
		UICamera.Click(Cell(NewBet.pnumNo1, NewBet.pnumNo2));
		UICamera.Click(Cell(NewBet.pnumNo8));
		Console.WriteLine("bets  : single " + NewBet.pnumNo1 + " = " + nb.bet_lable[NewBet.pnumNo1 - 1].text + ", pair " + NewBet.pnumNo1 + "-" + NewBet.pnumNo2 + " = "
			+ nb.bet_lable[NewBet.MapUse[NewBet.pnumNo1][NewBet.pnumNo2]].text + ", single " + NewBet.pnumNo8 + " = " + nb.bet_lable[NewBet.pnumNo8 - 1].text
			+ "; total " + nb.allbet_money_lable.text + ", coins shown " + Acc_PlayInfo.instance.coinvalue.text);
		if (!RunRace()) Console.WriteLine("the race did not finish");
		State s = State.instance;
		Console.WriteLine("result: winner " + s.oneNumber.text + " odds " + s.oneOdds.text + " bet " + s.oneBet.text + " won " + s.oneWin.text
			+ "; pair " + s.twoNumber.text + " odds " + s.twoOdds.text + " bet " + s.twoBet.text + " won " + s.twoWin.text + "; total " + s.totalWin.text);
		Console.WriteLine("1st history: " + s.s1_horseOne.text + ", 2nd: " + s.s1_horseTwo.text + "; board " + s.setWinInfo[0].text + " " + s.SceneWinNumberInfo[0].text);
		Console.WriteLine("coins : " + PxSave.instance.coin + " (HUD " + PxHUD.instance.m_CoinValue.text + ")");
		if (!RunBackToBetting()) Console.WriteLine("betting did not come back");
		Player.Frame(2);
		// Read after the countdown has brought betting back, so the win count and the server's
		// battle list show the finished race.
		Console.WriteLine("back to betting: countdown " + s.betUIsecondTens.spriteName + "/" + s.betUIsecondDigis.spriteName + ", battles reported "
			+ ZallaDexLogin.GameServer.world.battles.Count + ", wins " + PxSave.instance.win);
		UICamera.Click(backButton);
		Console.WriteLine("back to lobby: " + trackLobby.activeSelf + ", betting " + betUI.activeSelf);
		foreach (string e in Player.errors) Console.WriteLine("error: " + e);
		// Exits with 0 only when no errors were collected.
		return Player.errors.Count == 0 ? 0 : 1;
	}
}

/// <summary>
/// The engine's part in the race (not a game script): the run clip carries a running horse forward
/// at ClipSpeed times its animator's "addspeed" (not while it plays back a recording), and a
/// collider crossing a trigger's front face enters it (OnTriggerEnter), as physics would.
/// </summary>
public class RaceHost : MonoBehaviour
{
	public Animator[] horses;
	public Collider[] movers;
	public Collider[] triggers;
	/// <summary>
	/// Each mover's x at the previous fixed step. A crossing needs that earlier value, so a mover's
	/// first step only records its x.
	/// </summary>
	readonly Dictionary<Collider, float> lastX = new Dictionary<Collider, float>();

	void FixedUpdate()
	{
		foreach (Collider m in movers)
		{
			// Inactive movers lose their last x, so when they come back their first step cannot
			// fire a trigger.
			if (!m.gameObject.activeInHierarchy) { lastX.Remove(m); continue; }
			float x = m.transform.position.x, was;
			// Fires only on a forward crossing: the mover was before the face and is now at or
			// past it. With the face at m, a step from m-0.3 to m+0.2 fires once. The next step
			// starts at or past m, so it does not fire again.
			if (lastX.TryGetValue(m, out was))
				foreach (Collider t in triggers)
					if (t.gameObject.activeInHierarchy && was < t.bounds.min.x && x >= t.bounds.min.x)
						t.gameObject.SendMessage("OnTriggerEnter", m, SendMessageOptions.DontRequireReceiver);
			lastX[m] = x;
		}
	}

	/// <summary>
	/// Moves horses after the animators update; FixedUpdate then sees the new x on its next step.
	/// </summary>
	void LateUpdate()
	{
		// A horse moves only while "start" and "SpeedRun" are set and playbackTime is below 0. At
		// addspeed 1.5 and deltaTime 0.02 it moves 18 × 1.5 × 0.02 = 0.54 units in x.
		foreach (Animator a in horses)
			if (a.gameObject.activeInHierarchy && a.GetBool("start") && a.GetBool("SpeedRun") && a.playbackTime < 0f)
				a.transform.Translate(RaceScene.ClipSpeed * a.GetFloat("addspeed") * Time.deltaTime, 0, 0);
	}
}
