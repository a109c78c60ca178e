using System;
using UnityEngine;

/// <summary>
/// The start: does the host's part. Boots the login scene, presses a login button (Normal by
/// default: a guest login; FB, Google, Register, Recover) and prints what the lobby labels show; `race` or `slots` run those scenes.
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		string what = args.Length > 0 ? args[0] : "Normal";
		if (what == "race") return RaceScene.Run();
		if (what == "slots") return SlotScene.Run();
		// A first start on this device: the run keeps its PlayerPrefs in a file of its own.
		PlayerPrefs.path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "example-prefs-" + Guid.NewGuid().ToString("N") + ".json");
		try { return Login(what); }
		finally { System.IO.File.Delete(PlayerPrefs.path); }
	}

	static int Login(string what)
	{
		BootScene.Register();
		Player.Reset();
		UnityEngine.SceneManagement.SceneManager.LoadScene(0);
		Player.Frame(3);
		PxLogin.LoginType type;
		if (!Enum.TryParse(what, true, out type))
		{
			Console.WriteLine("unknown start: " + what);
			return 2;
		}
		PxInit init = PxInit.instance;
		Console.WriteLine("boot : language " + SystemSettings.SettingData.instance.language + ", logo " + init.logoTexture.mainTexture.name
			+ ", " + (init.normalLogin.activeSelf ? "normal login " + init.idLabel.text : "new-account options"));
		PxLogin button = BootScene.LoginButton(type);
		if (!button.gameObject.activeInHierarchy)
		{
			// The other set of login buttons is hidden: the player switches to it.
			button.transform.parent.gameObject.SetActive(true);
		}
		if (type == PxLogin.LoginType.Recover)
		{
			// Alice's recovery ID and password on the stand-in server.
			RecoverPanel.instance.id.value = "100.200.300";
			RecoverPanel.instance.pass.value = "alice1";
		}
		Console.WriteLine("login: " + type);
		UICamera.Click(button.gameObject);
		// A new account is asked for its password first; the player closes that panel.
		Player.RunUntil(() => PxHUD.instance != null || (PxInit.instance != null && PxInit.instance.passPanel.activeSelf), 300);
		if (PxHUD.instance == null && PxInit.instance != null && PxInit.instance.passPanel.activeSelf)
		{
			Console.WriteLine("password panel shown first; closed");
			PxInit.instance.passPanel.SetActive(false);
		}
		Player.RunUntil(() => PxHUD.instance != null, 300);
		Player.Frame(5);
		PxHUD hud = PxHUD.instance;
		if (hud == null)
		{
			Console.WriteLine("the lobby did not open");
			foreach (string e in Player.errors) Console.WriteLine(e);
			return 1;
		}
		Console.WriteLine("name : " + hud.m_PlayerName.text);
		Console.WriteLine("level: " + hud.m_LevelValue.text);
		Console.WriteLine("coins: " + hud.m_CoinValue.text);
		Console.WriteLine("gems : " + hud.m_StoneValue.text);
		Console.WriteLine("title: " + (PxSave.instance.playerTitle ?? "none") + ", win " + hud.m_win_label.text + ", credit " + hud.creditLabel.text);
		Console.WriteLine("opens: " + (hud.checkinPanel.activeSelf ? "check-in" : hud.mailPanel.activeSelf ? "mail" : "nothing"));
		foreach (string e in Player.errors) Console.WriteLine("error: " + e);
		return Player.errors.Count == 0 ? 0 : 1;
	}
}
