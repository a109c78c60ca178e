/*
 * Exercises the lobby's shop, settings, language, web view, quit prompt and default button. Each
 * component is built as a scene object through Part, driven with clicks, taps, the Escape key and
 * frames, and checked through the saved data, audio calls and labels it changes. Login boots the
 * game and logs in a guest so that billing, the save and the server-side player record are in
 * place; the tests that touch prices, purchases or player stats call it first. Gems arrive only
 * through IapController's test completion hook, so a click alone just records a buy request.
 */
using System.Linq;
using DarkTonic.MasterAudio;
using SystemSettings;
using TextLocalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using ZallaDexLogin;
using ZalladexIAP;

public class ShopSettingsTests : World
{
	/// <summary>A guest login to the lobby, as LoginTests does (it also starts billing and the quit prompt).</summary>
	static PlayerInfo Login()
	{
		Boot();
		Login(PxLogin.LoginType.Normal);
		// Returns the server's record for the logged-in pid, which tests compare against the local
		// PxSave values.
		return GameServer.world.Find(GameServer.playerInfo.pid);
	}

	/// <summary>A scene object with a sprite and T, wired under an inactive root, then shown and run to its Start.</summary>
	static T Part<T>(string name, System.Action<T> wire = null) where T : Component
	{
		// The root starts inactive, so T's Awake and OnEnable wait until wire has set its fields
		// and Inspector has filled the rest. Activating the root and stepping one frame then runs
		// Start.
		var root = new GameObject(name + " root");
		root.SetActive(false);
		T c = Sprite(name, root.transform).AddComponent<T>();
		wire?.Invoke(c);
		Inspector.Fill(c, 6);
		root.SetActive(true);
		Player.Frame(1);
		return c;
	}

	static GameObject Sprite(string name, Transform parent)
	{
		GameObject go = BootScene.Child(name, parent);
		go.AddComponent<UISprite>();
		return go;
	}

	/// <summary>
	/// Fails with the object's name when the UI camera's click does not reach it.
	/// </summary>
	static void Tap(GameObject go) { Assert.True(UICamera.Click(go), go.name + " can't be reached"); }

	static void Escape()
	{
		// The key is held for one frame and released for another, so it counts as a single press
		// and the next Escape can register again.
		Input.SetKey(KeyCode.Escape, true);
		Player.Frame(1);
		Input.SetKey(KeyCode.Escape, false);
		Player.Frame(1);
	}

	[Fact]
	public void ShopPricesAPackBuysItExchangesGemsAndSwitchesTabs()
	{
		PlayerInfo me = Login();
		int gems = PxSave.instance.gem, coins = PxSave.instance.coin;
		string sku = IapController.instance.skus[1];   // the 60-gem pack, as handed to billing at login
		ShopMenu menu = Part<ShopMenu>("Shop");
		BuyGemBut pack = Part<BuyGemBut>("Gem60", b => b.sku = sku);
		BuyCoinBut exchange = Part<BuyCoinBut>("Coin5", b => b.gemCost = 5);
		// The pack label shows billing's localized price, and the exchange label shows its gem
		// cost.
		Assert.Equal("US$4.99", pack._get_sku.text);
		Assert.Equal("5", exchange.gemCosttext.text);

		// A click only sends the buy request and plays Click. The gem count stays the same until
		// the purchase completes.
		Click(pack);
		Assert.Equal(new[] { sku }, IapController.instance.buyRequests);
		Assert.Equal("Click", MasterAudio.played.Last());
		Player.Frame(2);
		Assert.Equal(gems, (int)PxSave.instance.gem);
		IapController.instance.CompletePurchaseForTest(sku);
		// Completing this SKU adds 600 gems, the second entry of the pack table in
		// CompletedPurchasesAddThePacksGems.
		Assert.Equal(gems + 600, (int)PxSave.instance.gem);
		Assert.Equal("Gem Purchased", TextEffect.instance.label.text);

		// Five gems give 500 coins here. The coin total must also reach the server record and the
		// PxSave pref.
		Click(exchange);
		Player.Frame(2);
		Assert.Equal(gems + 595, (int)PxSave.instance.gem);
		Assert.Equal(coins + 500, (int)PxSave.instance.coin);
		Assert.Equal(me.Stat("coin"), (int)PxSave.instance.coin);
		Assert.Equal(5, me.Stat("gem"));
		Assert.Contains("500", TextEffect.instance.label.text);
		Assert.Contains("\"coin\":" + (coins + 500), PlayerPrefs.GetString("PxSave"));

		// Each tap shows one page and flips both tab pairs, so exactly one Active and one Inactive
		// sprite is visible at a time.
		Tap(menu.money_shop_ui);
		Assert.True(menu.PageB.activeSelf && menu.TabB_Active.activeSelf && menu.TabA_Inactive.activeSelf);
		Assert.False(menu.PageA.activeSelf || menu.TabA_Active.activeSelf || menu.TabB_Inactive.activeSelf);
		Tap(menu.m_gem_shop_ui);
		Assert.True(menu.PageA.activeSelf && menu.TabA_Active.activeSelf && menu.TabB_Inactive.activeSelf);
		Assert.False(menu.PageB.activeSelf || menu.TabB_Active.activeSelf || menu.TabA_Inactive.activeSelf);
		NoErrors();
	}

	[Fact]
	public void MusicAndSoundButtonsClickAndSwitchOffWithTheirSound()
	{
		MusicOnOff settings = Part<MusicOnOff>("Settings", m => {
			m.m_MusicButton = Sprite("Music", m.transform);
			m.m_SoundButton = Sprite("Sound", m.transform);
		});
		// Each button writes 0 both to its SettingData volume and to MasterAudio. Both clicks play
		// at volume 1, because the Click sound plays before sfx goes off.
		Click(settings.m_MusicButton.GetComponent<ButtonGeneric>());
		Assert.Equal(0f, SettingData.instance.musicVolume);
		Assert.Equal(0f, MasterAudio.PlaylistMasterVolume);
		Click(settings.m_SoundButton.GetComponent<ButtonGeneric>());
		Assert.Equal(0f, SettingData.instance.sfxVolume);
		Assert.Equal(0f, MasterAudio.MasterVolumeLevel);
		Assert.Equal(new[] { "Click", "Click" }, MasterAudio.played);
		Assert.Equal(new[] { 1f, 1f }, MasterAudio.playedVolumes);
		Assert.Contains("\"sfxVolume\":0", PlayerPrefs.GetString("PxSave"));
		NoErrors();
	}

	[Fact]
	public void LanguageButtonSwitchesTheTextAndTheSprites()
	{
		PlayerInfo me = Login();
		Assert.Equal("Coins", Language.text("coin"));
		MjGameControl game = Part<MjGameControl>("Game");
		LocalizedSprite flag = Part<LocalizedSprite>("Flag", s => s.isUIAtlas = true);
		Sprite[] logos = { new Sprite(), new Sprite() };
		LocalizedSpriteRender logo = Part<LocalizedSpriteRender>("Logo", r => {
			r.gameObject.AddComponent<SpriteRenderer>();
			r.sprites = logos;
		});
		// In English the flag uses atlas 1 and the logo uses sprite 1. After the switch to zh-tw,
		// both move to index 0.
		Assert.Same(game.UIAtlases[1], flag.GetComponent<UISprite>().atlas);
		Assert.Same(logos[1], logo.GetComponent<SpriteRenderer>().sprite);

		languageChange lang = Part<languageChange>("Language");
		Tap(lang.languageButton);
		Assert.Equal("zh-tw", SettingData.instance.language);
		Assert.Equal("zh-tw", me.language);
		Assert.Contains("\"language\":\"zh-tw\"", PlayerPrefs.GetString("PxSave"));
		// The setting, the player record and the save change at once, but the text, atlas and
		// sprite follow only after two frames.
		Player.Frame(2);
		Assert.Equal("金幣", Language.text("coin"));
		Assert.Same(game.UIAtlases[0], flag.GetComponent<UISprite>().atlas);
		Assert.Same(logos[0], logo.GetComponent<SpriteRenderer>().sprite);
		NoErrors();
	}

	/// <summary>The shared web view is a static of the game that outlives Player.Reset; start this world with a new one.</summary>
	static void NewWebView()
	{
		// Reflection is used because toInit is private and static. Setting it true makes the next
		// button create the view again.
		typeof(SharedWebView).GetField("toInit", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, true);
	}

	[Fact]
	public void WebviewButtonShowsThePageUntilItSaysClose()
	{
		NewWebView();
		const string url = "http://www.zalladex.com/news";
		WebviewButton button = Part<WebviewButton>("News", w => { w.url = url; w.sound = "Click"; });
		UISprite sprite = button.GetComponent<UISprite>();
		// Pressing tints the sprite. Dragging 40 units before release cancels the click, so the
		// colour is restored and no page or sound follows.
		UICamera.Press(button.gameObject, true);
		Assert.NotEqual(Color.white, sprite.color);
		UICamera.Drag(button.gameObject, new Vector2(0, 40));
		UICamera.Press(button.gameObject, false);
		Assert.Equal(Color.white, sprite.color);
		Assert.Empty(UniWebView.loaded);
		Assert.Empty(MasterAudio.played);

		// A real click loads the URL, plays the sound and raises the loading panel. The view
		// appears one frame later, and the close message hides both the view and the panel.
		Click(button);
		Assert.Equal(new[] { url }, UniWebView.loaded);
		Assert.Equal(new[] { "Click" }, MasterAudio.played);
		Assert.True(Loading.instance.panel.activeSelf);
		UniWebView view = UniWebView.views.Single();
		Assert.False(view.shown);
		Player.Frame(1);
		Assert.True(view.shown);
		UniWebView.ReceiveMessageForTest("uniwebview://close");
		Player.Frame(1);
		Assert.False(view.shown);
		Assert.False(Loading.instance.panel.activeSelf);

		// After another scene has been loaded (as when a race goes back to the lobby) the shared view still shows pages.
		SceneManager.LoadScene(0);
		Player.Frame(3);
		// The same view object is expected to show the second page.
		Click(Part<WebviewButton>("Help", w => w.url = url));
		Player.Frame(1);
		Assert.True(view.shown);
		NoErrors();
	}

	[Fact]
	public void APageThatFailsToLoadTakesTheLoadingIndicatorDown()
	{
		NewWebView();
		// In offline mode the load fails, and after one frame the view stays hidden and the
		// loading panel comes down.
		UniWebView.offline = true;
		Click(Part<WebviewButton>("News", w => w.url = "http://127.0.0.1/news"));
		Assert.True(Loading.instance.panel.activeSelf);
		Player.Frame(1);
		Assert.False(UniWebView.views.Last().shown);
		Assert.False(Loading.instance.panel.activeSelf);
		NoErrors();
	}

	[Fact]
	public void EscapeAsksBeforeQuitting()
	{
		Login();
		// The first Escape opens the prompt. A second Escape while it is open must not open
		// another one.
		Escape();
		AndroidDialog asked = AndroidDialog.current;
		Assert.Equal("Leave the game?", asked.message);
		Escape();
		Assert.Single(AndroidDialog.opened);
		// Answering NO must not quit. Two more frames pass to make sure no new prompt opens by
		// itself, and then Escape asks again.
		AndroidDialog.AnswerForTest(AndroidDialogResult.NO);
		Player.Frame(1);
		Assert.False(Application.quitRequested);
		Player.Frame(2);
		Assert.Single(AndroidDialog.opened);
		Escape();
		Assert.Equal(2, AndroidDialog.opened.Count);
		AndroidDialog.AnswerForTest(AndroidDialogResult.YES);
		Player.Frame(1);
		Assert.True(Application.quitRequested);
		NoErrors();
	}

	[Fact]
	public void DefaultButtonPressesItsButtonEachTimeItIsShown()
	{
		int clicks = 0;
		ButtonGeneric ok = Part<ButtonGeneric>("Ok", b => {
			// The delegate counts clicks, and DefaultButton presses the button each time it is
			// enabled: first when Part activates the root, then on the re-enable below.
			b.Setup(new EventDelegate(() => clicks++));
			b.gameObject.AddComponent<DefaultButton>();
		});
		Assert.Equal(1, clicks);
		ok.gameObject.SetActive(false);
		ok.gameObject.SetActive(true);
		Assert.Equal(2, clicks);
		Assert.Equal(new[] { "Click", "Click" }, MasterAudio.played);
		NoErrors();
	}

	[Fact]
	public void UnpaidOrUnsoldPurchasesAddNoGems()
	{
		Login();
		int gems = PxSave.instance.gem;
		string[] skus = IapController.instance.skus;
		// This SKU is not sold by billing, so its price label stays empty.
		string unsoldSku = skus[0].Replace("gem.10", "gem.5");
		BuyGemBut unsold = Part<BuyGemBut>("Gem5", b => b.sku = unsoldSku);
		Assert.Equal("", unsold._get_sku.text);
		BuyGemTab tab = Part<BuyGemTab>("Tab850", t => {
			t.sku = skus[5];
			// The tab is wired by hand to call confirmBuy through a UIButton onClick delegate.
			t.gameObject.AddComponent<UIButton>().onClick.Add(new EventDelegate(t, "confirmBuy"));
		});
		Assert.Equal("US$49.99", tab.priceLabel.text);
		Click(unsold);
		Click(tab);
		Assert.Equal("Preparing to Purchase", TextEffect.instance.label.text);
		// Both buys are requested, but neither is completed, so no gems arrive and no purchase
		// message appears.
		Assert.Equal(new[] { unsoldSku, skus[5] }, IapController.instance.buyRequests);
		Player.Frame(2);
		Assert.Equal(gems, (int)PxSave.instance.gem);
		Assert.NotEqual("Gem Purchased", TextEffect.instance.label.text);
		NoErrors();
	}

	[Fact]
	public void CompletedPurchasesAddThePacksGems()
	{
		Login();
		string[] skus = IapController.instance.skus;
		// Gems added for each of the six SKUs, in the order the skus array lists them.
		int[] packs = { 100, 600, 1200, 3300, 7200, 12750 };
		for (int i = 0; i < packs.Length; i++)
		{
			int gems = PxSave.instance.gem;
			// Release clears the previous effect, so each label check reads a fresh one.
			TextEffect.Release();
			IapController.instance.CompletePurchaseForTest(skus[i]);
			Assert.Equal(gems + packs[i], (int)PxSave.instance.gem);
			Assert.Equal("Gem Purchased", TextEffect.instance.label.text);
		}
		int before = PxSave.instance.gem;
		TextEffect.Release();
		IapController.instance.CompletePurchaseForTest(skus[0].Replace("gem.10", "gem.5"));
		Assert.Equal(before, (int)PxSave.instance.gem);
		// An unsold SKU adds nothing and creates no text effect at all.
		Assert.Null(TextEffect.instance);
		NoErrors();
	}

	[Fact]
	public void ExchangeBeyondTheGemsChangesNothing()
	{
		PlayerInfo me = Login();
		int gems = PxSave.instance.gem, coins = PxSave.instance.coin;
		// The cost is one gem more than the player owns, so the exchange must be refused.
		BuyCoinBut exchange = Part<BuyCoinBut>("Coin20", b => b.gemCost = gems + 1);
		// The loading panel is raised first to show that the refused exchange takes it down.
		Loading.Show();
		Click(exchange);
		Player.Frame(2);
		Assert.False(Loading.instance.panel.activeSelf);
		Assert.Equal(gems, (int)PxSave.instance.gem);
		Assert.Equal(coins, (int)PxSave.instance.coin);
		Assert.Equal(gems, me.Stat("gem"));
		Assert.Equal(coins, me.Stat("coin"));
		NoErrors();
	}

	[Fact]
	public void MusicToggledTwiceComesBackFullAndIsSaved()
	{
		// Music starts at 0.5, yet switching it back on restores it to 1 and not to the earlier
		// level.
		SettingData.instance.musicVolume = 0.5f;
		MusicOnOff settings = Part<MusicOnOff>("Settings", m => {
			m.m_MusicButton = Sprite("Music", m.transform);
			m.m_SoundButton = Sprite("Sound", m.transform);
		});
		Click(settings.m_MusicButton.GetComponent<ButtonGeneric>());
		Assert.Equal(0f, SettingData.instance.musicVolume);
		Click(settings.m_MusicButton.GetComponent<ButtonGeneric>());
		Click(settings.m_SoundButton.GetComponent<ButtonGeneric>());
		Click(settings.m_SoundButton.GetComponent<ButtonGeneric>());
		Assert.Equal(1f, MasterAudio.PlaylistMasterVolume);
		Assert.Equal(1f, MasterAudio.MasterVolumeLevel);
		// The sound played on the second sound click comes before it switches the sound back on.
		Assert.Equal(new[] { 1f, 1f, 1f, 0f }, MasterAudio.playedVolumes);
		// Both volumes are overwritten with 0.3 so that load has to bring back the saved 1s from
		// the pref.
		SettingData.instance = new SettingData { musicVolume = 0.3f, sfxVolume = 0.3f };
		PxSave.load();
		Assert.Equal(1f, SettingData.instance.musicVolume);
		Assert.Equal(1f, SettingData.instance.sfxVolume);
		NoErrors();
	}

	[Fact]
	public void LanguageButtonWrapsBackAndLeavesAnUnlistedLanguage()
	{
		PlayerInfo me = Login();
		languageChange lang = Part<languageChange>("Language");
		// Two taps cycle en to zh-tw and back to en, with two frames each for the text to update.
		Tap(lang.languageButton);
		Player.Frame(2);
		Tap(lang.languageButton);
		Player.Frame(2);
		Assert.Equal("en", SettingData.instance.language);
		Assert.Equal("en", me.language);
		Assert.Equal("Coins", Language.text("coin"));

		// Jp is not in the button's list: a tap leaves it set, keeps the player's language
		// unchanged, and raises no update event.
		SettingData.instance.language = "jp";
		int updates = 0;
		SettingData.instance.onLanguageUpdate += () => updates++;
		Tap(lang.languageButton);
		Player.Frame(2);
		Assert.Equal("jp", SettingData.instance.language);
		Assert.Equal("en", me.language);
		Assert.Equal(0, updates);
		NoErrors();
	}
}
