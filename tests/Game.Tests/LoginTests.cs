using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using ZallaDexLogin;

public class LoginTests : World
{
	[Fact]
	public void GuestLoginReachesTheLobbyWithTheServersNumbers()
	{
		Boot();
		Assert.True(PxInit.instance.newAccount.activeSelf);
		PxLogin normal = BootScene.LoginButton(PxLogin.LoginType.Normal);
		// The button's parent group is switched on before the click.
		normal.transform.parent.gameObject.SetActive(true);
		Click(normal);
		Assert.True(Loading.instance.panel.activeSelf);
		// False if no HUD appears within 100 frames, which fails the test instead of hanging it.
		Assert.True(Player.RunUntil(() => PxHUD.instance != null, 100));
		Player.Frame(3);
		PlayerInfo me = GameServer.world.Find(GameServer.playerInfo.pid);
		Assert.Equal("HrPlayer", PxHUD.instance.m_PlayerName.text);
		Assert.Equal(me.stats["coin"].ToString(), PxHUD.instance.m_CoinValue.text);
		Assert.Equal(me.stats["gem"].ToString(), PxHUD.instance.m_StoneValue.text);
		Assert.Equal(me.pid, PxSave.instance.playerID);
		Assert.False(Loading.instance.panel.activeSelf);
		Assert.True(ZalladexIAP.IapController.instance.inited);
		// The Tapjoy user ID is the pid with its dots removed, for example "100.200.300" becomes
		// "100200300".
		Assert.Equal(me.pid.Replace(".", ""), TapjoyUnity.Tapjoy.userID);
		Assert.True(PxInit.instance == null);
		NoErrors();
	}

	[Fact]
	public void BootPicksLanguageLogoAndLoginPanel()
	{
		Application.systemLanguage = SystemLanguage.Japanese;
		Boot();
		Assert.True(SceneManager.GetSceneByName("audio").isLoaded);
		Assert.Equal("jp", SystemSettings.SettingData.instance.language);
		Assert.Equal("logo_jp", PxInit.instance.logoTexture.mainTexture.name);
		Assert.True(PxInit.instance.newAccount.activeSelf && !PxInit.instance.normalLogin.activeSelf);
		Assert.Equal("", PxInit.instance.idLabel.text);

		foreach (var (system, language, logo) in new[] { (SystemLanguage.ChineseSimplified, "zh-tw", "logo_tw"), (SystemLanguage.Korean, "en", "logo_en") })
		{
			// The save is deleted so each boot picks the language from the system again:
			// Simplified Chinese gives zh-tw, and Korean, having no language of its own here,
			// gives en.
			PlayerPrefs.DeleteKey("PxSave");
			Application.systemLanguage = system;
			Boot();
			Assert.Equal(language, SystemSettings.SettingData.instance.language);
			Assert.Equal(logo, PxInit.instance.logoTexture.mainTexture.name);
		}

		// A saved player: the normal login with the ID, and the saved language is kept.
		PxSave.instance.playerID = "100.200.300";
		PxSave.save();
		PlayerPrefs.SetString("log", "100.200.300");
		Application.systemLanguage = SystemLanguage.Japanese;
		Boot();
		// The save written by the Korean boot keeps "en", so the logo stays logo_en even though
		// the system is Japanese again.
		Assert.Equal("logo_en", PxInit.instance.logoTexture.mainTexture.name);
		Assert.True(PxInit.instance.normalLogin.activeSelf && !PxInit.instance.newAccount.activeSelf);
		Assert.Equal("ID 100.200.300", PxInit.instance.idLabel.text);
		NoErrors();
	}

	/// <summary>Serves one HTTP answer on 127.0.0.1 (null: a closed port) and points the WWW stand-in at it.</summary>
	static TcpListener Serve(string body, Action<string> request)
	{
		// Port 0 lets the system pick a free port. The chosen port is then put into WWW_HOST.
		var server = new TcpListener(IPAddress.Loopback, 0);
		server.Start();
		Environment.SetEnvironmentVariable("WWW_HOST", "127.0.0.1:" + ((IPEndPoint)server.LocalEndpoint).Port);
		// Started and stopped at once, so the port is known but refuses connections, as a server
		// out of reach would.
		if (body == null) { server.Stop(); return server; }
		Task.Run(() => {
			// Serves a single connection in the background: AcceptTcpClient blocks until the boot
			// connects.
			using (TcpClient c = server.AcceptTcpClient())
			{
				NetworkStream s = c.GetStream();
				var buf = new byte[4096];
				// One Read of at most 4096 bytes. Enough here to hold the request line and the
				// form field that the test looks for.
				request(Encoding.ASCII.GetString(buf, 0, s.Read(buf, 0, buf.Length)));
				// Content-Length uses the string length, which equals the byte count only because
				// the body is ASCII.
				byte[] answer = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n" + body);
				s.Write(answer, 0, answer.Length);
			}
		});
		return server;
	}

	[Fact]
	public void VersionCheckShowsTheOldVersionAlertOnlyForANewerVersion()
	{
		try
		{
			// The answer "5" counts as newer than the build and shows the old-version alert in
			// place of the login. "4" does not. A closed port leaves the login usable with no
			// alert.
			foreach (var (answer, old) in new[] { ("5", true), ("4", false), (null, false) })
			{
				string asked = "";
				TcpListener server = Serve(answer, r => asked = r);
				Boot();
				server.Stop();
				Assert.Equal(old, PxInit.instance.oldVerAlert.activeSelf);
				Assert.Equal(!old, PxInit.instance.newAccount.transform.parent.gameObject.activeSelf);
				if (answer != null) Assert.Contains("POST /versionCheck.php", asked);
				if (answer != null) Assert.Contains("game=YOUR_GAME_ID", asked);
			}
		}
		finally { Environment.SetEnvironmentVariable("WWW_HOST", null); }
		PxInit.instance.DownloadNewVersion();
		Assert.Equal("http://www.zalladex.com/getGame.php?game=mahjong", Application.openedURLs[0]);
		NoErrors();
	}

	[Fact]
	public void NewAccountsAskForThePasswordFirstAndRegisterStartsAfresh()
	{
		string last = null;
		foreach (PxLogin.LoginType type in new[] { PxLogin.LoginType.FB, PxLogin.LoginType.Google, PxLogin.LoginType.Register })
		{
			Boot();
			PxLogin button = BootScene.LoginButton(type);
			button.transform.parent.gameObject.SetActive(true);
			Click(button);
			// Each new-account route stops at the password panel, and 10 more frames pass with no
			// HUD. Hiding the panel lets login go on.
			Assert.True(Player.RunUntil(() => PxInit.instance.passPanel.activeSelf, 100));
			Player.Frame(10);
			Assert.True(PxHUD.instance == null);
			PxInit.instance.passPanel.SetActive(false);
			Assert.True(Player.RunUntil(() => PxHUD.instance != null, 10));
			// Register drops the saved "log", so it does not sign in again as the last account.
			Assert.Equal(GameServer.playerInfo.pid, PxSave.instance.playerID);
			// Every route makes a new account, so no pid repeats the one before.
			Assert.NotEqual(last, PxSave.instance.playerID);
			last = PxSave.instance.playerID;
		}
		// The three logins add accounts at indexes 5, 6 and 7 in order, so the FB and Google IDs
		// land on the first two.
		Assert.Equal(GameServer.fbUserID, GameServer.world.players[5].fbID);
		Assert.Equal(GameServer.googleUserID, GameServer.world.players[6].googleID);
		Assert.Equal(8, GameServer.world.players.Count);
		NoErrors();
	}

	[Fact]
	public void RecoverFillsTheSaveAndItsErrorsAreShown()
	{
		// A nick of the form "name|title" is split, and NOTITLE gives a null title. Alice's record
		// yields title TLE00001.
		GameServer.world.Find("123.456.789").nick = "Bob|NOTITLE";
		Recover("123.456.789", "bob22");
		Assert.Equal("Bob", PxSave.instance.playerName);
		Assert.Null(PxSave.instance.playerTitle);
		Recover("100.200.300", "alice1");
		Assert.Equal("Alice", PxSave.instance.playerName);
		Assert.Equal("TLE00001", PxSave.instance.playerTitle);

		Boot();
		PxLogin recover = BootScene.LoginButton(PxLogin.LoginType.Recover);
		// An ID that is not in the dotted form, and an empty password, are refused before any
		// loading starts: the recovery panel stays open.
		foreach (var (id, pass) in new[] { ("12345678", "bob22"), ("123.456.789", "") })
		{
			RecoverPanel.instance.id.value = id;
			RecoverPanel.instance.pass.value = pass;
			Click(recover);
			Player.Frame(3);
			Assert.True(RecoverPanel.instance.gameObject.activeSelf);
			Assert.True(Loading.instance == null || !Loading.instance.panel.activeSelf);
		}
		RecoverPanel.instance.id.value = "123.456.789";
		RecoverPanel.instance.pass.value = "wrong";
		Click(recover);
		// A wrong password closes the panel at once. The server's passErr answer reopens it a few
		// frames later with the notice.
		Assert.False(RecoverPanel.instance.gameObject.activeSelf);
		Player.Frame(3);
		Assert.Equal(TextLocalization.Language.text("passErr"), TextEffect.instance.label.text);
		Assert.True(RecoverPanel.instance.gameObject.activeSelf);

		// The saved account is now on another device: the new-account options come back.
		PlayerPrefs.SetString("log", "456.789.123");
		Boot();
		Click(BootScene.LoginButton(PxLogin.LoginType.Normal));
		Player.Frame(3);
		Assert.Equal(TextLocalization.Language.text("deviceErr"), TextEffect.instance.label.text);
		Assert.True(PxInit.instance.newAccount.activeSelf && !PxInit.instance.normalLogin.activeSelf);
		Assert.True(PxInit.instance.normalLogin.transform.parent.gameObject.activeSelf);

		// Any other error (the server out of reach) shows the offline alert.
		typeof(PxLogin).GetMethod("loginFinished", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
			.Invoke(BootScene.LoginButton(PxLogin.LoginType.Normal), new object[] { "Timeout", null });
		Assert.True(PxInit.instance.offlineAlert.activeSelf);
		Assert.True(PxHUD.instance == null);

		PxInit old = PxInit.instance;
		// Restart removes PxInit at once. A new one appears within three frames, with the current
		// player's pid emptied.
		old.Restart();
		Assert.Null(PxInit.instance);
		Player.Frame(3);
		Assert.True(PxInit.instance != null && PxInit.instance != old);
		Assert.Equal("", GameServer.playerInfo.pid);
		Assert.True(PxInit.instance.normalLogin.activeSelf);
		NoErrors();
	}
}
