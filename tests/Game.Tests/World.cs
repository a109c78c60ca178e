using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts in a fresh world: engine objects, time and logs, PlayerPrefs in a folder of
/// its own, the stand-in server's world, vendor recordings and the game's static state.
/// </summary>
public abstract class World : IDisposable
{
	readonly string prefsFolder = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

	protected World()
	{
		Player.Reset();
		PlayerPrefs.path = Path.Combine(prefsFolder, "prefs.json");
		ZallaDexLogin.GameServer.Reset();
		ZalladexIAP.IapController.Reset();
		TextLocalization.Language.Reset();
		VendorStandIns.Reset();
		SystemSettings.SettingData.instance = new SystemSettings.SettingData();
		Application.openedURLs.Clear();
		Application.quitRequested = false;
		Application.systemLanguage = SystemLanguage.English;
		PxSave.instance = new PxSave();
		PxInit.audioLoaded = false;
		PxLogin.newAccount = false;
		BootScene.Register();
	}

	/// <summary>Loads the boot scene and runs until its login panel shows.</summary>
	protected static void Boot()
	{
		UnityEngine.SceneManagement.SceneManager.LoadScene(0);
		Player.Frame(3);
	}

	/// <summary>Presses a login button of the boot scene (showing its set of buttons), closes a new account's
	/// password panel, and returns the lobby once it is in.</summary>
	protected static PxHUD Login(PxLogin.LoginType type)
	{
		PxLogin button = BootScene.LoginButton(type);
		button.transform.parent.gameObject.SetActive(true);
		Click(button);
		Player.RunUntil(() => PxHUD.instance != null || PxInit.instance.passPanel.activeSelf, 100);
		if (PxHUD.instance == null) PxInit.instance.passPanel.SetActive(false);
		Assert.True(Player.RunUntil(() => PxHUD.instance != null, 100), type + " login did not reach the lobby");
		Player.Frame(3);
		return PxHUD.instance;
	}

	/// <summary>Boots and logs in with the recovery ID and password (e.g. Alice's "100.200.300", "alice1").</summary>
	protected static PxHUD Recover(string id, string password)
	{
		Boot();
		RecoverPanel.instance.id.value = id;
		RecoverPanel.instance.pass.value = password;
		return Login(PxLogin.LoginType.Recover);
	}

	/// <summary>Delivers a press and release as NGUI does.</summary>
	protected static void Click(Component c) { Assert.True(UICamera.Click(c.gameObject), c.name + " can't be reached"); }

	/// <summary>No script logged an error.</summary>
	protected static void NoErrors() { Assert.True(Player.errors.Count == 0, string.Join("\n", Player.errors)); }

	public void Dispose()
	{
		Player.Reset();
		try { Directory.Delete(prefsFolder, true); } catch (IOException) { }
	}
}
