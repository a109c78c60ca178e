/*
 * Builds the boot scene's objects under an inactive "UI Root". It sets the links between login
 * buttons, panels, PxInit, the HUD and the dice pool by hand, lets Inspector.Fill supply each
 * part's other fields, then activates the root. Register maps scene indices 0 and 1 to Build and 2
 * to a bare "audio" object, and Button keeps each PxLogin where LoginButton finds it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The host's part for the boot scene: its objects as the scene holds them (login panels and
/// buttons, PxInit, the lobby HUD), wired as the inspector would, then activated at once.
/// </summary>
public static class BootScene
{
	public static void Register()
	{
		SceneManager.Register(0, "boot", Build);
		SceneManager.Register(1, "main", Build);
		SceneManager.Register(2, "audio", () => new GameObject("audio"));
	}

	public static GameObject Child(string name, Transform parent)
	{
		var go = new GameObject(name);
		go.transform.SetParent(parent);
		return go;
	}

	public static T Part<T>(string name, Transform parent) where T : Component
	{
		T c = Child(name, parent).AddComponent<T>();
		Inspector.Fill(c);
		return c;
	}

	public static void Build()
	{
		var root = new GameObject("UI Root");
		// Inactive while wiring, so nothing under it starts with fields still unset.
		root.SetActive(false);
		Transform r = root.transform;

		var login = Child("Login", r);
		var normal = Child("NormalLogin", login.transform);
		var fresh = Child("NewAccount", login.transform);
		// Normal sits under NormalLogin and the other three under NewAccount; all four take Login
		// as their parent panel.
		Button(normal.transform, PxLogin.LoginType.Normal, login);
		Button(fresh.transform, PxLogin.LoginType.FB, login);
		Button(fresh.transform, PxLogin.LoginType.Google, login);
		Button(fresh.transform, PxLogin.LoginType.Register, login);
		RecoverPanel recover = Part<RecoverPanel>("RecoverPanel", login.transform);
		Button(recover.transform, PxLogin.LoginType.Recover, recover.gameObject);

		var hudObject = Child("HUD", r);
		// Hidden before PxHUD is added, so the HUD stays inactive when the root is activated.
		hudObject.SetActive(false);
		PxHUD hud = hudObject.AddComponent<PxHUD>();
		hud.background = Child("LobbyBackground", r);
		hud.titleChanger = Part<P5UI_125>("Title", hudObject.transform);
		hud.LobbyContents = new GameObject[] { Child("Lobby", r) };
		hud.checkinPanel = Child("CheckinPanel", r);
		hud.mailPanel = Child("MailPanel", r);
		hud.checkinPanel.SetActive(false);
		hud.mailPanel.SetActive(false);
		Inspector.Fill(hud);

		PxInit init = Child("PxInit", r).AddComponent<PxInit>();
		init.normalLogin = normal;
		init.newAccount = fresh;
		init.hud = hud;
		init.logoMats = new Texture[] { new Texture2D(4, 4) { name = "logo_tw" }, new Texture2D(4, 4) { name = "logo_en" }, new Texture2D(4, 4) { name = "logo_jp" } };
		Inspector.Fill(init);
		// These three panels are not set here before Fill, so they come from Inspector.Fill; all
		// three start hidden.
		init.passPanel.SetActive(false);
		init.offlineAlert.SetActive(false);
		init.oldVerAlert.SetActive(false);

		MjGameControl game = Part<MjGameControl>("MjGameControl", r);
		game.table.SetActive(false);
		ConfirmationWindow confirm = Part<ConfirmationWindow>("Confirmation", r);
		confirm.window.SetActive(false);

		Child("Textures", r).AddComponent<MjTextureController>();
		ObjectPool pool = Child("Pool", r).AddComponent<ObjectPool>();
		var dice = Child("dice", pool.transform);
		dice.AddComponent<DiceRoll>();
		// The inactive template is never put in a pool list, so ObjectPool hands out only its
		// copies, found by the name "dice".
		dice.SetActive(false);
		pool.prefabs = new GameObject[] { dice };

		root.SetActive(true);
	}

	/// <summary>
	/// Keyed by login type, so each Build replaces the entries with its newest buttons.
	/// </summary>
	static readonly System.Collections.Generic.Dictionary<PxLogin.LoginType, PxLogin> buttons = new System.Collections.Generic.Dictionary<PxLogin.LoginType, PxLogin>();

	static void Button(Transform parent, PxLogin.LoginType type, GameObject panel)
	{
		var go = Child(type.ToString(), parent);
		go.AddComponent<UISprite>();
		PxLogin b = go.AddComponent<PxLogin>();
		b.type = type;
		b.parentPanel = panel;
		buttons[type] = b;
	}

	/// <summary>The login button of that type in the last scene built.</summary>
	public static PxLogin LoginButton(PxLogin.LoginType type)
	{
		// Asking for a type that no Build made a button for throws KeyNotFoundException.
		return buttons[type];
	}
}
