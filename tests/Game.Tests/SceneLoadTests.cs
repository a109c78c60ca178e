/*
 * Tests how the game's loaders bring scenes in. Each test registers stub scenes whose load
 * callback records the scene's name, builds a loader component, and steps frames or seconds
 * through the harness. It then checks the order of the recorded names, which scenes are loaded or
 * active, and whether the loader object is still there.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class SceneLoadTests : World
{
	/// <summary>
	/// Names in the order their load callbacks ran. A scene that is loaded twice appears twice.
	/// </summary>
	readonly List<string> loaded = new List<string>();

	/// <summary>
	/// Registers each non-null name under its array position as the build index, so a null leaves
	/// that index free. For example, Scenes(null, null, null, "lobby") puts lobby at index 3.
	/// </summary>
	void Scenes(params string[] names)
	{
		for (int i = 0; i < names.Length; i++)
		{
			string name = names[i];
			// The lambda captures the per-iteration local name, so each callback records its own
			// scene and not the last one in the loop.
			if (name != null) SceneManager.Register(i, name, () => loaded.Add(name));
		}
	}

	[Fact]
	public void ProgressBarFillsBeforeTheFirstSceneIsLetIn()
	{
		Scenes("boot");
		SceneManger_HR loader = Inspector.Build<SceneManger_HR>();
		loader.ui.value = 0f;
		// Fifty frames should bring the bar to half full, and no scene may be let in yet. The
		// third argument compares to two decimal places.
		Player.Frame(50);
		Assert.Equal(0.5f, loader.ui.value, 2);
		Assert.Empty(loaded);
		Assert.True(Player.RunUntil(() => loaded.Count > 0, 60));
		Assert.Equal(new[] { "boot" }, loaded);
		Assert.True(SceneManager.GetSceneByName("boot").isLoaded);
		// Unity's overloaded equality makes a destroyed component compare equal to null, so this
		// checks that the loader has removed itself.
		Assert.True(loader == null);
		NoErrors();
	}

	[Fact]
	public void ButtonsLoadTheScenesTheyNameOrSwitchTheirObjects()
	{
		// Lobby, race and six sit at indices 3, 5 and 6. The five actions below are expected to
		// record race three times, then six, then lobby.
		Scenes(null, null, null, "lobby", null, "race", "six");
		ChooseLevel choose = Inspector.Build<ChooseLevel>();
		goLobby lobby = Inspector.Build<goLobby>();
		testgoSix six = Inspector.Build<testgoSix>();
		var chooseScene = new GameObject("ChooseScene");
		GoToBetUI bet = Inspector.Build<GoToBetUI>("GoToBet", chooseScene.transform);
		bet._lobby_Open.SetActive(false);

		// This button switches objects instead of loading: it opens the lobby object and hides
		// both the close object and its ChooseScene parent.
		Click(bet._chooseScene.transform);
		Assert.True(bet._lobby_Open.activeSelf);
		Assert.False(bet._lobby_Close.activeSelf);
		Assert.False(chooseScene.activeSelf);
		Assert.Empty(loaded);

		Click(choose.hrlevel_01.transform);
		Click(choose.hrlevel_02.transform);
		Click(lobby.obj.transform);
		Click(six);
		choose.Back_Lobby();
		Player.Frame();
		Assert.Equal(new[] { "race", "race", "race", "six", "lobby" }, loaded);
		Assert.Equal("lobby", SceneManager.GetActiveScene().name);
		NoErrors();
	}

	[Fact]
	public void LoadersAddTheirScenesInTurnAndGoAway()
	{
		Scenes("boot", "race", "audio");
		PxInit.audioLoaded = false;
		AsyncSceneLoader loader = Inspector.Build<AsyncSceneLoader>();
		// Race replaces the current scene and audio is added on top of it. After two frames only
		// race has loaded, and audio follows one frame later.
		loader.scenes = new[] { new AsyncSceneLoader.SceneData { name = "race" }, new AsyncSceneLoader.SceneData { name = "audio", additive = true } };
		Player.Frame(2);
		Assert.True(PxInit.audioLoaded);
		Assert.Equal(new[] { "race" }, loaded);
		Assert.True(loader != null);   // outlives the scene it was in, to add the next
		Player.Frame();
		Assert.Equal(new[] { "race", "audio" }, loaded);
		Assert.True(loader == null);

		AutoLoadScene auto = Inspector.Build<AutoLoadScene>();
		auto.scene = 0;
		// Nothing is loaded at 1.4 s and boot is loaded by 1.6 s. Race stays loaded, so boot is
		// added rather than swapped in. The component is gone between 2.9 s and 3.1 s.
		Player.RunSeconds(1.4f);
		Assert.Equal(2, loaded.Count);
		Player.RunSeconds(0.2f);
		Assert.Equal("boot", loaded[2]);
		Assert.True(SceneManager.GetSceneByName("race").isLoaded);
		Player.RunSeconds(1.3f);
		Assert.True(auto != null);
		Player.RunSeconds(0.2f);
		Assert.True(auto == null);
		NoErrors();
	}
}
