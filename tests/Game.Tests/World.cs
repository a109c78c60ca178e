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
		PxSave.Reset();
		PxInit.audioLoaded = false;
		PxLogin.newAccount = false;
		BootScene.Register();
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
