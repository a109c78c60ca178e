/*
 * Drives a batch of small prototype scripts through simulated frames and checks what each one
 * visibly does, then tests three scripts on their own: one race's stopping rule, the announcer
 * clips and the random pick in SwichRun. Each script is added under an inactive root, so its
 * serialized fields can be filled and tuned before activation starts it. Shared static inputs, the
 * finishing order in NewBet.pnum and the start speeds, are set before the first frame. The
 * positions checked at the end depend on the exact number of frames that run.
 */
using System.Linq;
using DarkTonic.MasterAudio;
using UnityEngine;
using Xunit;

public class PrototypeTests : World
{
	/// <summary>
	/// Names of the runner objects made before the race scripts start; the final assertions read
	/// these runners' positions.
	/// </summary>
	static readonly string[] runnerNames = { "PlayOne", "PlayTwo", "PlayThree", "PlayFour", "PlayFive", "PlaySix", "PlaySeven", "PlayEight" };

	/// <summary>
	/// Creates a part named after the type under root, then fills its serialized fields, giving any
	/// arrays arraySize entries (0 by default); for example, Gameplay1_3 gets three playnum runners
	/// and textlearp five cubes.
	/// </summary>
	static T Add<T>(Transform root, int arraySize = 0) where T : Component
	{
		T c = BootScene.Part<T>(typeof(T).Name, root);
		Inspector.Fill(c, arraySize);
		return c;
	}

	[Fact]
	public void PrototypeScriptsRunFrameByFrameWithoutAnError()
	{
		var cam = new GameObject("Main Camera") { tag = "MainCamera" };
		cam.AddComponent<Camera>();
		GameObject[] runners = runnerNames.Select(n => new GameObject(n)).ToArray();
		GameObject light = new GameObject("Plight01");
		GameObject testClick = BootScene.Child("testclick", new GameObject("UI Root_Choose_Level").transform);
		new GameObject("Cube01Send").AddComponent<GetMessage>();
		var root = new GameObject("Prototypes");
		// The root stays inactive until all fields are set, so no script starts with lerp.smooth,
		// p1A or lightswich still unset.
		root.SetActive(false);
		Transform r = root.transform;
		Gameplay1_3 g13 = Add<Gameplay1_3>(r, 3);
		Gameplay2 g2 = Add<Gameplay2>(r);
		SwichRun swich = Add<SwichRun>(r);
		SendMessage sender = Add<SendMessage>(r);
		sortTest sort = Add<sortTest>(r);
		textlearp lerp = Add<textlearp>(r, 5);
		lerp.smooth = 2f;
		lerp.p1A = new Vector3(10f, 0f, 0f);
		go mover = Add<go>(r);
		rotate turner = Add<rotate>(r);
		taskScriptTEST task = Add<taskScriptTEST>(r);
		RecordingRef recording = Add<RecordingRef>(r);
		PlayRecorderding playRecord = Add<PlayRecorderding>(r);
		buckupPlayNumClass race = Add<buckupPlayNumClass>(r);
		osanaBakcUP race2 = Add<osanaBakcUP>(r);
		SurvivalTimer timer = Add<SurvivalTimer>(r);
		SceneCollter lights = Add<SceneCollter>(r);
		lights.lightswich = true;
		DoorStopper door = Add<DoorStopper>(r);
		Add<FoodInterface>(r); Add<trigger>(r); Add<buycoicke>(r); Add<Countdown>(r); Add<test2>(r); Add<testcollider>(r);
		Add<anim>(r); Add<pscreen>(r); Add<WinOdds>(r); Add<HorseScoreRember>(r); Add<OpenBetUI>(r);
		ButtonADS ads = Add<ButtonADS>(r);
		ChangeScene change = Add<ChangeScene>(r);
		root.SetActive(true);

		NewBet.pnum = new[] { 3, 0, 1, 2, 4, 5, 6, 7 };
		osanaBakcUP.startSpeedA = Enumerable.Repeat(1f, 8).ToArray();
		osanaBakcUP.startSpeedB = Enumerable.Repeat(2f, 8).ToArray();
		// The scale is set away from 1 so the next check can show that a Start call resets it.
		Time.timeScale = 0.5f;
		Player.Frame();
		Assert.Equal(1f, Time.timeScale);   // trigger's Start
		Assert.Contains(Player.logs, l => l.StartsWith("大餅乾X20 "));   // buycoicke: 20 large cookies make 100
		Assert.Equal(new[] { 1, 22, 44, 55, 99, 90902 }, sort.scores);
		Assert.False(light.activeSelf);

		// The races and the recording are started before the loop, so their motion is counted in
		// all 120 frames.
		race.starrunfun();
		race2.starrunfun();
		playRecord.StartRecording();
		Click(task.testTASk.transform);
		sender.gameObject.SendMessage("OnMouseDown");
		Assert.Contains("i got a message:cube1 has been clicked.", Player.logs);
		Assert.True(UICamera.Click(testClick));
		Click(ads);
		Click(change);
		door.SendMessage("OnBecameVisible");
		Assert.True(door.stop);
		// Inside the loop, the recorded animator moves one unit right each frame; frame 60 moves
		// the race end cube, frame 70 stops the recording and frame 80 plays it back, each through
		// its context menu.
		for (int i = 0; i < 120; i++)
		{
			recording.animator.transform.position += Vector3.right;
			if (i == 60) race.carEndCube.transform.position = new Vector3(257f, 0f, 0f);
			if (i == 70) Editor.Menu(playRecord, "StopRecording");
			if (i == 80) Editor.Menu(playRecord, "StartPlayback");
			Player.Frame();
		}
		// Stops the mover through its trigger; the frame that follows must leave cube01 where it
		// was.
		mover.SendMessage("OnTriggerEnter", mover.GetComponent<Collider>() ?? mover.gameObject.AddComponent<Collider>());
		float stoppedAt = mover.cube01.transform.position.x;
		Player.Frame();

		Assert.Equal(stoppedAt, mover.cube01.transform.position.x);
		Assert.Equal(20.17f, stoppedAt, 1);                    // go: 5 a second for 121 frames
		Assert.Equal(61.5f, g2.one.transform.position.x, 1);   // Gameplay2: half a unit a frame and in Start
		Assert.All(g13.playnum, p => Assert.InRange(p.transform.position.x, 40f, 80f));
		Assert.Single(new[] { swich.plbool, swich.p2bool, swich.p3bool }.Where(b => b));
		Assert.True(runners.Take(3).Any(p => p.transform.position.x > 0f));
		Assert.Equal(10f, lerp.cube[0].transform.position.x, 1);     // eased from its own place over to p1A
		// One degree for each of the 122 frames.
		Assert.Equal(122f, turner.transform.eulerAngles.y, 0);
		Assert.Equal("Auto_0", timer.secondDigis.spriteName);
		Assert.True(recording.animator.playbackTime > 0f);
		Assert.True(playRecord.horse.playbackTime >= 0f);
		Assert.Contains("05_SpeedUp_02_", MasterAudio.played);   // place 0 is the second runner
		Assert.All(race.playNum, h => Assert.True(h.transform.position.x > 0f));
		Assert.All(runners, h => Assert.True(h.transform.position.x > 100f));
		NoErrors();
	}

	[Fact]
	public void Gameplay1_3StopsTheRunnersWhenTheThirdReachesTheLineFirst()
	{
		// Three runners; the third is placed just short of the line so it finishes first.
		Gameplay1_3 run = Add<Gameplay1_3>(new GameObject("Run").transform, 3);
		run.playnum[2].transform.position = new Vector3(495f, 0f, 0f);
		Player.Frame(60);
		// The first runner barely moves, because the race halts once the third crosses.
		Assert.InRange(run.playnum[0].transform.position.x, 0f, 10f);
		NoErrors();
	}

	[Fact]
	public void RaceScriptsCallEachAnnouncerClipOnceForTheLeader()
	{
		new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
		foreach (string n in runnerNames) new GameObject(n);
		var root = new GameObject("Races");
		root.SetActive(false);
		buckupPlayNumClass race = Add<buckupPlayNumClass>(root.transform);
		osanaBakcUP race2 = Add<osanaBakcUP>(root.transform);
		race.no1secSpeed = 3f;
		root.SetActive(true);
		NewBet.pnum = new[] { 3, 0, 1, 2, 4, 5, 6, 7 };   // place 0 is the second runner
		osanaBakcUP.startSpeedA = osanaBakcUP.startSpeedB = new[] { 10f, 10f, 12f, 10f, 10f, 10f, 10f, 10f };   // the third horse leads
		Player.Frame();
		race.starrunfun();
		race2.starrunfun();
		race.carEndCube.transform.position = new Vector3(257f, 0f, 0f);
		Player.Frame(60);
		// Sorted, so the check ignores the order of play but still needs each clip exactly once.
		Assert.Equal(new[] { "05_SpeedUp_02_", "09_Champion_02_", "09_Champion_03_" }, MasterAudio.played.OrderBy(c => c));
		NoErrors();
	}

	[Fact]
	public void SwichRunCanPickEachOfItsThreeRunners()
	{
		foreach (string n in runnerNames.Take(3)) new GameObject(n);
		bool[] picked = new bool[3];
		// Each seed gives a fresh SwichRun one frame to pick; over 30 seeds, every runner must be
		// picked at least once.
		for (int seed = 0; seed < 30; seed++)
		{
			Random.InitState(seed);
			SwichRun run = new GameObject("run").AddComponent<SwichRun>();
			Player.Frame();
			picked[0] |= run.plbool;
			picked[1] |= run.p2bool;
			picked[2] |= run.p3bool;
			// Removed so that the next seed's script is the only one running.
			Object.Destroy(run.gameObject);
		}
		Assert.Equal(new[] { true, true, true }, picked);
		NoErrors();
	}
}
