// The host's part of Unity's work: it builds the scenes, the screens the game loads by name and
// the prefabs, with just the objects, components, names, tags, layers and inspector values that
// the scripts look up or read. Art is blank placeholder textures and sounds are silent clips.
// GUITextures sit by viewport position (0 to 1); world objects by world units (1 unit = 128 pixels).
using UnityEngine;

/// <summary>
/// Register must run once before any scene loads: it fills the static prefab fields, builds every
/// screen prefab and resource, and only then hands the engine the two scene builders, which read
/// those prefabs and load those screens by name.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Shared by the screen builders below; the three ScreenManager prefabs differ only in the
	/// screen each starts with, and the sub-screen one leaves _startScreenName unset.
	/// </summary>
	static GameObject sSubScreenPrefab, sWinNotificationPrefab, sBonusNotificationPrefab;
	static GameObject sBGAudioSourcePrefab, sSFXAudioSourcePrefab;

	// Registers the scenes, screens and prefabs with the engine stand-in.
	public static void Register()
	{
		// These prefabs are made first because MainMenuScreens and GameScreens copy them into
		// screen scripts; made afterwards, those scripts would be given null.
		sSubScreenPrefab = Prefab(new GameObject("SubScreenManager"), typeof(ScreenManager));
		sWinNotificationPrefab = Prefab(new GameObject("WinNotification"), typeof(ScreenManager));
		sWinNotificationPrefab.GetComponent<ScreenManager>()._startScreenName = "WinAmountNotification";
		sBonusNotificationPrefab = Prefab(new GameObject("BonusNotification"), typeof(ScreenManager));
		sBonusNotificationPrefab.GetComponent<ScreenManager>()._startScreenName = "BonusNotificationGUIItems";
		sBGAudioSourcePrefab = Prefab(new GameObject("BGAudioSource"), typeof(AudioSource));
		sSFXAudioSourcePrefab = Prefab(new GameObject("SFXAudioSource"), typeof(AudioSource));

		// Registered under the same path that BuildGameScene passes to Resources.Load for the card
		// manager.
		GameObject card = Prefab(new GameObject("CardPrefab"), typeof(Card), typeof(MeshCollider), typeof(Renderer));
		card.tag = "Card";
		Engine.RegisterResource("Prefabs/CardPrefab", card);
		GameObject chip = Prefab(new GameObject("ChipPrefab"), typeof(Chips), typeof(Collider), typeof(Renderer));
		chip.tag = "BetChips";
		// 0.45 world units across is about 58 pixels at 128 pixels a unit; the 0.1 depth keeps the
		// chip flat.
		chip.transform.localScale = new Vector3(0.45f, 0.45f, 0.1f);
		Engine.RegisterResource("Prefabs/ChipPrefab", chip);

		// Screen prefabs are registered here, before either scene exists, so LoadScreen and
		// _startScreenName can find them whichever scene loads first.
		MainMenuScreens();
		GameScreens();
		Engine.RegisterScene("MainMenuScene", BuildMainMenuScene);
		Engine.RegisterScene("GameScene", BuildGameScene);
	}

	static void BuildMainMenuScene()
	{
		MainCamera();
		// The menu screen stands in the scene ahead of the AudioManager, so that a first run's
		// data, its volumes among them, is set before the AudioManager reads it.
		new GameObject("ScreenManager").AddComponent<ScreenManager>().LoadScreen("MainMenuSceneGUIItems");
		AudioManagerObject(GameHelper.SoundType.MAIN_MENU_SOUND);
		// Made with no parent, the title is a plain scene object rather than a piece of a screen
		// prefab; at z 0 it draws under the menu's buttons at z 1.
		Picture(null, "GameTitle", 0.5f, 0.85f, 600, 120, 0).AddComponent<ActionSound>();
	}

	static void BuildGameScene()
	{
		MainCamera();
		// GamePlayManager and ChipPlacingManager share one object, and that object is what the
		// other scripts here are given as their game manager.
		GameObject gamePlayManager = new GameObject("GamePlayManager");
		GamePlayManager gamePlay = gamePlayManager.AddComponent<GamePlayManager>();
		ChipPlacingManager chipPlacing = gamePlayManager.AddComponent<ChipPlacingManager>();
		GameObject dealer = new GameObject("Dealer");
		GameObject cardManager = new GameObject("CardManager");
		GameObject guiManager = new GameObject("GUIManager");

		gamePlay._GUIManager = guiManager;
		gamePlay._Dealer = dealer;
		// Side by side at y 1.3: Player spans x -3.0 to -0.8, Tie -0.6 to 0.6 and Banker 0.8 to
		// 3.0, leaving 0.2-unit gaps.
		gamePlay._Player = BetArea("Player", -1.9f, 2.2f, gamePlayManager);
		gamePlay._Tie = BetArea("Tie", 0f, 1.2f, gamePlayManager);
		gamePlay._Banker = BetArea("Banker", 1.9f, 2.2f, gamePlayManager);
		// ChipPlacingManager is handed the scripts on the same three areas that GamePlayManager
		// holds as objects.
		chipPlacing._currentPlayerSCR = gamePlay._Player.GetComponent<Player>();
		chipPlacing._currentTieSCR = gamePlay._Tie.GetComponent<Tie>();
		chipPlacing._currentBankerSCR = gamePlay._Banker.GetComponent<Banker>();

		Dealer dealerScript = dealer.AddComponent<Dealer>();
		dealerScript._GameManager = gamePlayManager;
		dealerScript._CardManager = cardManager;
		// Its scale, 0.6 by 1.25 units, is about 77 by 160 pixels; with no parent it is a scene
		// object, not part of a prefab.
		GameObject cardStack = World(null, "CardStack", 3.05f, 3.54f, 0.5f, new Vector3(0.6f, 1.25f, 0.1f), typeof(Renderer));
		cardStack.renderer.material.mainTexture = Resources.Load("Textures/GameScene/Cards/card_cover_1") as Texture;
		CardManager cards = cardManager.AddComponent<CardManager>();
		cards._CardPrefab = Resources.Load("Prefabs/CardPrefab") as GameObject;
		cards._cardStackObject = cardStack;
		cards._allCardTexture = cardStack;
		guiManager.AddComponent<GUIManager>()._GameManager = gamePlayManager;

		// A trigger volume spanning x 2.9 to 3.9 and y -0.4 to 0.5, 4 units deep; as a trigger it
		// reports overlaps instead of blocking.
		GameObject returnArea = World(null, "ChipReturnArea", 3.4f, 0.05f, 0f, new Vector3(1f, 0.9f, 4f), typeof(Collider), typeof(RemoveBetChip));
		returnArea.collider.isTrigger = true;
		returnArea.GetComponent<RemoveBetChip>()._GamePlayManager = gamePlayManager;

		AudioManagerObject(GameHelper.SoundType.GAME_SCENE_SOUND);
		new GameObject("FPS").AddComponent<FPS>();
		// Unlike the menu scene, the game screen is named for ScreenManager to load itself, after
		// the AudioManager and the other objects exist.
		new GameObject("ScreenManager").AddComponent<ScreenManager>()._startScreenName = "GameSceneGUIItems";
	}

	// A betting area: its renderer is the hover highlight, off until a chip is dragged over it.
	static GameObject BetArea(string name, float x, float width, GameObject gamePlayManager)
	{
		// Any name other than Player or Banker gets the Tie script.
		System.Type script = name == "Player" ? typeof(Player) : name == "Banker" ? typeof(Banker) : typeof(Tie);
		// At 1.2 units tall and y 1.3, each area spans y 0.7 to 1.9.
		GameObject area = World(null, name, x, 1.3f, 0f, new Vector3(width, 1.2f, 0.2f), typeof(Collider), typeof(Renderer), script);
		area.renderer.enabled = false;
		// The three scripts are separate types, so the same field is set through each.
		if (script == typeof(Player)) area.GetComponent<Player>()._GamePlayManager = gamePlayManager;
		if (script == typeof(Banker)) area.GetComponent<Banker>()._GamePlayManager = gamePlayManager;
		if (script == typeof(Tie)) area.GetComponent<Tie>()._GamePlayManager = gamePlayManager;
		return area;
	}

	static void MainCamera()
	{
		// Near the table, so that the chips' and stacks' own 2-unit rays reach them.
		GameObject camera = new GameObject("Main Camera");
		// The MainCamera tag is what Camera.main finds, which Game.Aim uses to turn a collider's
		// position into a screen point.
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3(0f, 1.8f, -2f);
		camera.AddComponent<Camera>().orthographicSize = 3f;
	}

	static void AudioManagerObject(GameHelper.SoundType soundType)
	{
		AudioManager audio = new GameObject("AudioManager").AddComponent<AudioManager>();
		audio.meSoundType = soundType;
		audio.menuTune = Clip("menu_tune");
		audio._gameTune = Clip("game_tune");
		// The first two entries are the same clip objects as menuTune and _gameTune.
		audio.audioClips = new AudioClip[] { audio.menuTune, audio._gameTune, Clip("title") };
		audio.ButtonClick = Clip("button_click");
		audio.bankerWin = Clip("banker_win");
		audio.CardPlace = Clip("card_place");
		audio.chipSetting = Clip("chip_setting");
		audio.DaileyBonouse = Clip("daily_bonus");
		audio.dealPress = Clip("deal_press");
		audio.playerWin = Clip("player_win");
		audio.wrongKeyPoup = Clip("wrong_key_popup");
		audio._BGAudioSourcePrefab = sBGAudioSourcePrefab;
		audio._SFXAudioSourcePrefab = sSFXAudioSourcePrefab;
	}

	static void MainMenuScreens()
	{
		GameObject menu = Screen("MainMenuSceneGUIItems", typeof(MainMenuSceneGUIItems));
		menu.GetComponent<MainMenuSceneGUIItems>()._SubScreenPrefab = sSubScreenPrefab;
		Button(menu, "PlayButton", 0.5f, 0.55f);
		Button(menu, "HelpButton", 0.5f, 0.42f);
		Button(menu, "DailyBonusButton", 0.15f, 0.1f);
		Button(menu, "OptionsButton", 0.85f, 0.1f);

		GameObject loading = Screen("LoadingScreen", typeof(LoadingScreen));
		Text(loading, "LoadingText", 0.5f, 0.5f, "Loading...");

		GameObject help = Screen("HelpPopupGUIItems", typeof(HelpPopupGUIItemManager));
		HelpPopupGUIItemManager helpScript = help.GetComponent<HelpPopupGUIItemManager>();
		helpScript._SubScreenPrefab = sSubScreenPrefab;
		Picture(help, "HelpBackground", 0.5f, 0.5f, 1024, 768, -1);
		Button(help, "HomeButton", 0.08f, 0.92f);
		// At z -0.5 the selector draws between the background at -1 and the tab buttons at 1, and
		// it starts on the About tab's spot.
		helpScript._selectorRect = Picture(help, "TabSelector", 0.1f, 0.45f, 170, 70, -0.5f);
		Button(help, "AboutTabButton", 0.1f, 0.45f);
		Button(help, "TableTabButton", 0.1f, 0.25f);
		Button(help, "RulesTabButton", 0.1f, 0.65f);
		GameObject about1 = Screen("AboutPage1", typeof(AboutPage1GUIItemManager));
		Text(about1, "AboutText", 0.6f, 0.6f, "About baccarat (page 1 of 2)");
		Button(about1, "NextButton", 0.85f, 0.15f);
		GameObject about2 = Screen("AboutPage2", typeof(AboutPage2GUIItemManager));
		Text(about2, "AboutText", 0.6f, 0.6f, "About baccarat (page 2 of 2)");
		Button(about2, "PreviousButton", 0.35f, 0.15f);
		Text(Screen("TablePage", typeof(LoadingScreen)), "TableText", 0.6f, 0.6f, "The table: Player, Tie and Banker bets");
		Text(Screen("RulePage1", typeof(LoadingScreen)), "RulesText", 0.6f, 0.6f, "Rules: nearest to 9 wins; player draws on 0-5");

		GameObject bonus = Screen("DailyBonusGUIItems", typeof(DailyBonusGUIItemManager));
		DailyBonusGUIItemManager bonusScript = bonus.GetComponent<DailyBonusGUIItemManager>();
		// The bonus popup layers at z 4 for its background, 5 for its items and 5.5 for the power
		// frames, so each layer draws over the last.
		Picture(bonus, "DailyBonusBackground", 0.5f, 0.5f, 560, 420, 4);
		bonusScript._subScreenPrefab = sBonusNotificationPrefab;
		// These two textures are only handed to the script, not shown, and are named by path like
		// every Tex texture.
		bonusScript._waitingForCoins = Tex("Textures/MainMenu/DailyBonus/waiting_for_coins");
		bonusScript._claimForCoins = Tex("Textures/MainMenu/DailyBonus/claim_for_coins");
		bonusScript._claimingPopups = Picture(bonus, "ClaimMessage", 0.5f, 0.7f, 400, 60, 5).GetComponent<GUITexture>();
		bonusScript.hourTimeText = Text(bonus, "HourTimeText", 0.44f, 0.55f, "00");
		Text(bonus, "TimeSeparatorText1", 0.47f, 0.55f, ":");
		bonusScript.minuteTimeText = Text(bonus, "MinuteTimeText", 0.5f, 0.55f, "00");
		Text(bonus, "TimeSeparatorText2", 0.53f, 0.55f, ":");
		bonusScript.secondTimeText = Text(bonus, "SecondTimeText", 0.56f, 0.55f, "00");
		Picture(bonus, "ProgressFrame", 0.5f, 0.4f, 500, 50, 5);
		bonusScript._framesPower = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			// Five frames at x 0.34 to 0.66, 0.08 apart, inside the 500-pixel ProgressFrame
			// centred at 0.5.
			bonusScript._framesPower[i] = Picture(bonus, "PowerFrame" + (i + 1), 0.34f + 0.08f * i, 0.4f, 80, 40, 5.5f);
			// Inactive from the start, so Game.Screen, which lists only active objects, shows none
			// of them until one is activated.
			bonusScript._framesPower[i].SetActive(false);
		}
		Button(bonus, "ClaimBonusButton", 0.5f, 0.25f, 5);

		GameObject notification = Screen("BonusNotificationGUIItems", typeof(BonusNotificationGUIItemManager));
		Picture(notification, "UserInfo", 0.5f, 0.5f, 400, 120, 8);

		GameObject options = Screen("OptionPopupGUIItems", typeof(OptionPopupGUIItemManager));
		Picture(options, "OptionBackground", 0.5f, 0.5f, 700, 560, 4);
		Text(options, "SfxLabel", 0.35f, 0.75f, "Sound effects");
		Button(options, "SfxButton", 0.662f, 0.75f, 5);
		Text(options, "MusicLabel", 0.35f, 0.65f, "Music");
		Button(options, "BGMusicButton", 0.662f, 0.65f, 5);
		Text(options, "HigherStakesLabel", 0.35f, 0.55f, "Higher stakes");
		Button(options, "HigherStackesButton", 0.662f, 0.55f, 5);
		// The two bars sit 50 reference pixels apart, at y 200 and 250.
		VolumeBar(options, "SfxVolumeBar", GameHelper.SoundType.EFFECT_SOUND, 200f);
		VolumeBar(options, "MusicVolumeBar", GameHelper.SoundType.BG_MUSIC, 250f);
		Button(options, "CloseButton", 0.5f, 0.15f, 5);
	}

	// A slider in the 534 by 401 reference layout that GUIProgressBar scales to the screen.
	static void VolumeBar(GameObject parent, string name, GameHelper.SoundType soundType, float y)
	{
		// A child of the options prefab with no GUITexture, so Game.Aim reaches it through the
		// engine's slider rects instead.
		GUIProgressBar bar = Child(parent, name).AddComponent<GUIProgressBar>();
		bar._eSoundType = soundType;
		bar.backgroundTexture = Tex("Textures/MainMenu/Option/volume_background");
		bar.foregroundTexture = Tex("Textures/MainMenu/Option/volume_foreground");
		bar.frameTexture = Tex("Textures/MainMenu/Option/volume_frame");
		bar.btnTexture = Tex("Textures/MainMenu/Option/volume_thumb");
		// In the 534-pixel-wide layout the bar runs from x 150 to 390; background, fill and frame
		// share one rect, and thumbRect gives only the 20 by 20 thumb size.
		bar.backGroundRect = new Rect(150, y, 240, 20);
		bar.foreGroundRect = new Rect(150, y, 240, 20);
		bar.frameRect = new Rect(150, y, 240, 20);
		bar.thumbRect = new Rect(0, 0, 20, 20);
		bar.frameGUIStyle = new GUIStyle();
		bar.thumbGUIStyle = new GUIStyle();
	}

	static void GameScreens()
	{
		GameObject game = Screen("GameSceneGUIItems", typeof(GameSceneGUIItemManager));
		GameSceneGUIItemManager gameScript = game.GetComponent<GameSceneGUIItemManager>();
		// Both the sub-screen and the chip-stake sub-screen fields get the same ScreenManager
		// prefab.
		gameScript._SubScreenPrefab = sSubScreenPrefab;
		gameScript._ChipsStakeSubScreenPrefab = sSubScreenPrefab;
		gameScript._winNotificationPrefab = sWinNotificationPrefab;
		gameScript._histackPress = Tex("Textures/GameScene/high_stack_press");
		gameScript._highStackUnPress = Tex("Textures/GameScene/high_stack");
		gameScript._lowstackPress = Tex("Textures/GameScene/low_stack_press");
		gameScript._lowStackUnpress = Tex("Textures/GameScene/low_stack");
		Text(game, "CreditAmount", 0.3f, 0.96f, "0");
		Text(game, "BetAmount", 0.5f, 0.96f, "0");
		Text(game, "WinAmount", 0.7f, 0.96f, "0");
		Button(game, "LobbyButton", 0.06f, 0.94f);
		Button(game, "CashierButton", 0.92f, 0.94f);
		gameScript._optionObject = Button(game, "OptionButton", 0.08f, 0.12f);
		Button(game, "DealButton", 0.9f, 0.12f);
		Button(game, "NewDealButton", 0.9f, 0.25f);

		// Each stake screen holds five chip values, 1 to 100 and 500 to 25000.
		StakeScreen("ChipStake1GUIItems", typeof(ChipStake1Manager), new int[] { 1, 5, 10, 25, 100 });
		StakeScreen("ChipStake2GUIItems", typeof(ChipStake2Manager), new int[] { 500, 1000, 5000, 10000, 25000 });

		OkPopup("OutOfBetPopupGUIItems", typeof(OutOfBetPopupGUIItemManager), "Place a bet before you deal");
		OkPopup("OutOfChipsPopupGUIItems", typeof(OutOfChipsPopupGUIItemManager), "Not enough chips for this bet");
		OkPopup("DecksOverPopupGUIItems", typeof(OutOfChipsPopupGUIItemManager), "The shoe is over: the cards are reshuffled");
		OkPopup("WrongBetNotification", typeof(WrongBetNotification), "Bet on Player or on Banker, not both");
		// Popup adds no OkButton, so these three have only a background and a title.
		Popup("PlayerWinPopupGUIItems", typeof(PlayerWinPopupGUIItemManager), "Player wins");
		Popup("BankerWinPopupGUIItems", typeof(BankerWinPopupGUIItemManager), "Banker wins");
		Popup("TiePopupGUIItems", typeof(TiePopupGUIItemManager), "Tie");

		GameObject store = Popup("StorePopupGUIItems", typeof(StorePopupGUIItemManager), "Cashier");
		StorePopupGUIItemManager storeScript = store.GetComponent<StorePopupGUIItemManager>();
		for (int i = 1; i <= 5; i++)
			Button(store, "BuyPack" + i + "Button", 0.1f + 0.16f * i, 0.5f, 5);
		storeScript.purchaseObject = Picture(store, "RemoveAdsOffer", 0.5f, 0.35f, 300, 50, 5);
		storeScript._closeBt = Button(store, "CloseButton", 0.5f, 0.2f, 5).GetComponent<GUIItem>();

		GameObject win = Screen("WinAmountNotification", typeof(WinAmountNotification));
		// WinInfo starts empty, and Game.Screen skips a GUIText whose text is empty until it is
		// set.
		Text(win, "WinInfo", 0.5f, 0.5f, "");
	}

	// A chip stack screen: its stacks are world objects listed in _menuItems.
	static void StakeScreen(string name, System.Type manager, int[] values)
	{
		GameObject screen = Screen(name, manager);
		GUIItemsManager script = screen.GetComponent<GUIItemsManager>();
		// The array follows the order of values, so item i is the stack for values[i].
		script._menuItems = new GameObject[values.Length];
		for (int i = 0; i < values.Length; i++)
		{
			// Stacks sit 1 unit apart from x -2 to 2 at y -0.5, each 0.5 units or 64 pixels wide;
			// as children of the screen prefab they leave with it.
			GameObject stack = World(screen, "ChipStack" + values[i], -2f + i, -0.5f, 0f, new Vector3(0.5f, 0.5f, 0.2f), typeof(Collider), typeof(Renderer), typeof(StackChips));
			// Game.Screen lists objects with this tag as stacks rather than as chips.
			stack.tag = "StackChips";
			stack.GetComponent<StackChips>()._iChipsId = values[i];
			stack.renderer.material.mainTexture = Tex("Textures/GameScene/chip1_" + values[i]);
			script._menuItems[i] = stack;
		}
	}

	static GameObject Popup(string name, System.Type manager, string title)
	{
		GameObject popup = Screen(name, manager);
		// The background's name, and so its texture path, is the screen's name plus Background.
		Picture(popup, name + "Background", 0.5f, 0.5f, 640, 400, 4);
		Text(popup, "Title", 0.5f, 0.65f, title);
		return popup;
	}

	// A popup whose OkButton is also what its back key sends.
	static void OkPopup(string name, System.Type manager, string title)
	{
		GameObject popup = Popup(name, manager, title);
		GUIItem ok = Button(popup, "OkButton", 0.5f, 0.35f, 5).GetComponent<GUIItem>();
		// GetField(string) finds only a public field named _okBT; a manager without one still gets
		// the button, just not assigned to a field.
		System.Reflection.FieldInfo okField = manager.GetField("_okBT");
		if (okField != null) okField.SetValue(popup.GetComponent(manager), ok);
	}

	// A screen prefab, registered as "Screens/<name>" for ScreenManager.LoadScreen.
	static GameObject Screen(string name, System.Type manager)
	{
		// The root and its manager component are made into a prefab before callers add children;
		// Child makes each child a prefab too.
		GameObject screen = Prefab(new GameObject(name), manager);
		Engine.RegisterResource("Screens/" + name, screen);
		return screen;
	}

	static GameObject Prefab(GameObject root, params System.Type[] components)
	{
		foreach (System.Type type in components) Add(root, type);
		return Engine.MakePrefab(root);
	}

	static Component Add(GameObject go, System.Type type)
	{
		// AddComponent<T> is built and invoked by reflection because the component type is known
		// only at run time.
		System.Reflection.MethodInfo add = typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type);
		return (Component)add.Invoke(go, null);
	}

	static GameObject Child(GameObject parent, string name)
	{
		GameObject child = new GameObject(name);
		// Every parent here is a prefab, so its children leave the scene with it.
		if (parent != null)
		{
			child.transform.parent = parent.transform;
			Engine.MakePrefab(child);
		}
		return child;
	}

	static GameObject World(GameObject parent, string name, float x, float y, float z, Vector3 scale, params System.Type[] components)
	{
		GameObject go = Child(parent, name);
		// The position is set after parenting, so it is in world units whatever the parent's
		// transform.
		go.transform.position = new Vector3(x, y, z);
		go.transform.localScale = scale;
		foreach (System.Type type in components) Add(go, type);
		return go;
	}

	static GameObject Picture(GameObject parent, string name, float x, float y, float width, float height, float z)
	{
		GameObject go = Child(parent, name);
		go.transform.position = new Vector3(x, y, z);
		GUITexture texture = go.AddComponent<GUITexture>();
		// The inset is centred on the object's viewport point: a 150 by 56 button gets (-75, -28,
		// 150, 56).
		texture.pixelInset = new Rect(-width / 2, -height / 2, width, height);
		// The texture path ends in the object's name, so Game.Screen's picture list, which
		// brackets a texture name only when it differs from the object's name, shows no bracket
		// for these.
		texture.texture = Tex("Textures/" + name);
		return go;
	}

	static GameObject Button(GameObject parent, string name, float x, float y, float z = 1)
	{
		GameObject go = Picture(parent, name, x, y, 150, 56, z);
		GUIItemButton button = go.AddComponent<GUIItemButton>();
		button._texNormalState = (Texture2D)go.GetComponent<GUITexture>().texture;
		// Hover reuses the normal texture; only the selected state has its own, named with
		// _pressed.
		button._texHoverState = button._texNormalState;
		button._texSelectedState = Tex("Textures/" + name + "_pressed");
		return go;
	}

	static GUIText Text(GameObject parent, string name, float x, float y, string text)
	{
		GameObject go = Child(parent, name);
		go.transform.position = new Vector3(x, y, 0);
		GUIText guiText = go.AddComponent<GUIText>();
		guiText.text = text;
		return guiText;
	}

	/// <summary>
	/// A 1 by 1 texture whose name is its path; Game.Shown prints the last path segment.
	/// </summary>
	static Texture2D Tex(string path) { return new Texture2D(1, 1) { name = path }; }
	static AudioClip Clip(string name) { return new AudioClip { name = name }; }
}
