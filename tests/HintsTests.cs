/*
 * Drives the hints, purchase and start-up scripts through whole scenes. Start builds the two
 * prefabs and a level's own objects on "main", registers what Level_01 and Prison build when they
 * load, and returns the Hints component found by name. The tests then send the messages that
 * buttons or other scripts would send, or click UIButtonMessage buttons through Click. They check
 * panel heights (0 on screen, -5000 off), the PlayerPrefs keys "h" and "ghf", the item names
 * Billing recorded and how often the level GUI was asked for a hint. Made.count shows how many
 * prefab copies exist after scene loads.
 */
using UnityEngine;
using Xunit;

/// <summary>Hints and purchases, scene start-up (gameController, GameFunctions), game over and the prison intro.</summary>
public class HintsTests
{
	/// <summary>The level's GUI object, which Hints asks to show the hint.</summary>
	class Gui : MonoBehaviour { public int asked; void tsShowHint() { asked++; } }
	/// <summary>Counts the copies made of the prefabs it sits on.</summary>
	class Made : MonoBehaviour { public static int count; void Awake() { count++; } }

	/// <summary>
	/// Filled by Prefabs and handed to each level's gameController by Level, so Prefabs has to run
	/// before the first Level call; both are static, and every Start reassigns them.
	/// </summary>
	static GameObject uiRoot, hintsPrefab;

	/// <summary>
	/// Makes a UIButtonMessage that sends message to target on click; the tests pass a null parent
	/// for the buttons they add loose in a scene.
	/// </summary>
	static GameObject Button(string name, Transform parent, string message, GameObject target)
	{
		UIButtonMessage b = Scene.Add<UIButtonMessage>(name, parent);
		b.functionName = message;
		b.target = target;
		return b.gameObject;
	}

	/// <summary>The two prefabs: the UI root (its buttons aimed at its own handler) and Hints with the billing plug-in.</summary>
	static void Prefabs()
	{
		// The tests look the game's copy of this root up as "UIRoot", not by this name.
		GameObject root = Scene.Obj("UI Root (2D)");
		// Every button below targets this handler on the root; the start-up test expects all eight
		// of them to target the Hints object once the game has started.
		root.AddComponent<HintsAndPurchaseHandler>();
		root.AddComponent<DontDestroy>();
		root.AddComponent<Made>();
		Scene.Obj("Panel-loading", root.transform);
		// Panels start at y -5000, the off-screen height the tests compare against, and count as
		// shown at 0.
		Transform purchase = Scene.Obj("Panel-Purchase", root.transform, 0, -5000).transform;
		foreach (string n in new[] { "2", "5" })
			Scene.Add<UILabel>("Label-Price", Scene.Obj("Price", Button("Button-" + n + "Hints", purchase, "hints" + n, root).transform).transform);
		Button("Button-Close", purchase, "hintsClose", root);
		Transform free = Scene.Obj("Free-Hint", purchase).transform;
		Button("Button-HintsFB", free, "fbButton", root);
		Button("Button-HintsTW", free, "twButton", root);
		Button("Button-Hints", root.transform, "showHintsRequester", root);
		// The requester's Yes, No and label sit under HintRequester-Offset, which is why the tests
		// find its buttons by that path.
		Transform offset = Scene.Obj("HintRequester-Offset", Scene.Obj("Panel-HintsRequester", root.transform, 0, -5000).transform).transform;
		Button("Button-Yes", offset, "hintsRequesterYes", root);
		Button("Button-No", offset, "hintsRequesterNo", root);
		Scene.Add<UILabel>("Label-HintsRequester", offset);
		// The Exit button below targets the intro panel itself, not the root's handler.
		Prisonintro intro = Scene.Add<Prisonintro>("Panel-PrisonIntro", root.transform);
		intro.transform.localPosition = new Vector3(0, -5000, 0);
		Button("Button-Exit", intro.transform, "exitPrisonIntro", intro.gameObject);
		uiRoot = Host.Prefab(root);

		hintsPrefab = Scene.Obj("Hints");
		hintsPrefab.AddComponent<Hints>();
		hintsPrefab.AddComponent<Billing>();
		hintsPrefab.AddComponent<DontDestroy>();
		hintsPrefab.AddComponent<Made>();
		Host.Prefab(hintsPrefab);
		// Reset after the templates are built, so Made.count counts only the copies the scenes
		// make later (two after start-up).
		Made.count = 0;
	}

	/// <summary>A level's own objects: its GUI, its gesture object and the gameController given the two prefabs.</summary>
	static void Level(string gui, string gestures)
	{
		// Level_01 and Prison give these objects different names; the Prison tests expect Hints to
		// reach "!!initGUI" there.
		Scene.Add<Gui>(gui);
		Scene.Obj(gestures);
		gameController gc = Scene.Add<gameController>("GameController");
		gc.prefab_UIRoot = uiRoot;
		gc.prefab_Hints = hintsPrefab;
	}

	/// <summary>The game starts on "main", then loads scene (when given), as the main menu would.</summary>
	static Hints Start(string scene = "Level_01")
	{
		// Only the "main" builder makes the prefabs; Level_01 and Prison get their own objects
		// alone, so the start-up test's count of 2 shows the copies from main live on through
		// later loads.
		Scene.Start(new[] { "main", "Level_01", "Prison" }, () => { Prefabs(); Level("_GUI", "_FingerGestureObj"); });
		Host.OnScene("Level_01", () => Level("_GUI", "_FingerGestureObj"));
		Host.OnScene("Prison", () => Level("!!initGUI", "!!FingerGestureObj"));
		// After this single frame the start-up test already expects both copies and the retargeted
		// buttons.
		Host.Frame();
		// A null scene stays on main, which the start-up and GameFunctions tests use.
		if (scene != null) { Host.Load(scene); Host.Frame(); }
		return GameObject.Find("Hints").GetComponent<Hints>();
	}

	/// <summary>
	/// Sends OnClick as a tapped NGUI button would, then runs a frame before the caller's asserts.
	/// </summary>
	static void Click(string path) { GameObject.Find(path).SendMessage("OnClick"); Host.Frame(); }
	/// <summary>
	/// Panels are shown and hidden by their local y, so this is what the tests compare with 0 and
	/// -5000.
	/// </summary>
	static float Y(string path) { return GameObject.Find(path).transform.localPosition.y; }
	static string Requester() { return GameObject.Find("Label-HintsRequester").GetComponent<UILabel>().text; }

	[Fact]
	public void UnpaidHintsAddNothingPaidOnesAreSavedAndTheRequesterUsesOne()
	{
		Hints hints = Start();
		GameObject gestures = GameObject.Find("_FingerGestureObj");
		// Opening the purchase panel is expected to turn the gesture object off.
		hints.SendMessage("showHidePurchase", true);
		Assert.Equal(0, Y("Panel-Purchase"));
		Assert.False(gestures.activeSelf);
		// Billing does not pay yet: the item is still recorded as "2hints", but no hint is added
		// and no "h" key is written, while the panel closes and the gestures come back.
		Click("Button-2Hints");
		Assert.Equal(new[] { "2hints" }, Billing.Asked);
		Assert.Equal(0, hints.hints);
		Assert.False(PlayerPrefs.HasKey("h"));
		Assert.Equal(-5000, Y("Panel-Purchase"));
		Assert.True(gestures.activeSelf);

		Billing.Pays = true;
		// A paid five-hint item saves h = 5 and at once opens the requester with the count in its
		// text.
		Click("Button-5Hints");
		Assert.Equal(5, PlayerPrefs.GetInt("h"));
		Assert.Equal(0, Y("Panel-HintsRequester"));
		Assert.Equal("You have 5 hints\nDo you\nwant to use one now?", Requester());
		Assert.False(gestures.activeSelf);
		// Yes asks the level GUI for one hint and spends one, 5 to 4.
		Click("HintRequester-Offset/Button-Yes");
		Assert.Equal(1, GameObject.Find("_GUI").GetComponent<Gui>().asked);
		Assert.Equal(4, PlayerPrefs.GetInt("h"));
		// No only closes the requester and turns the gestures back on.
		Click("HintRequester-Offset/Button-No");
		Assert.Equal(-5000, Y("Panel-HintsRequester"));
		Assert.True(gestures.activeSelf);
	}

	[Fact]
	public void ThePrisonIntroGivesOneFreeHintOnceAndItsPanelGoesOffScreen()
	{
		Hints hints = Start("Prison");
		// The panel comes on screen at scale 0.1 and is expected at 1, to three decimals, after
		// 1.1 seconds of frames.
		hints.SendMessage("prisonIntro");
		Assert.Equal(0, Y("Panel-PrisonIntro"));
		Assert.Equal(0.1f, GameObject.Find("Panel-PrisonIntro").transform.localScale.x);
		Host.Run(1.1f);
		Assert.Equal(1f, GameObject.Find("Panel-PrisonIntro").transform.localScale.x, 3);
		Click("Panel-PrisonIntro/Button-Exit");
		Assert.Equal(-5000, Y("Panel-PrisonIntro"));
		// The free hint is given once only: after a second prisonIntro, hints and "h" are still 1
		// and "ghf" is 1.
		hints.SendMessage("prisonIntro");
		Assert.Equal(1, hints.hints);
		Assert.Equal(1, PlayerPrefs.GetInt("h"));
		Assert.Equal(1, PlayerPrefs.GetInt("ghf"));
		// exitPrisonIntro sent straight to Hints also leaves the panel at -5000.
		hints.SendMessage("exitPrisonIntro");
		Assert.Equal(-5000, Y("Panel-PrisonIntro"));
	}

	[Fact]
	public void AHandlerButtonReachesHintsAndWithoutHintsDoesNothing()
	{
		Start();
		// This button targets the UIRoot copy's handler, which is expected to pass "hints5" on to
		// Hints.
		Button("Button-Buy", null, "hints5", GameObject.Find("UIRoot"));
		// Shown by hand, so the test can see the purchase close it again.
		GameObject.Find("Panel-Purchase").transform.localPosition = Vector3.zero;
		Click("Button-Buy");
		Assert.Equal(new[] { "5hints" }, Billing.Asked);
		Assert.Equal(-5000, Y("Panel-Purchase"));
		// With Hints destroyed, the same click has to record nothing and log no error.
		Object.DestroyImmediate(GameObject.Find("Hints"));
		Click("Button-Buy");
		Assert.Single(Billing.Asked);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void StartUpMakesUIRootAndHintsOnceAimsTheButtonsAtHintsAndHidesLoading()
	{
		Hints hints = Start(null);
		// Starting on main makes exactly one copy of each prefab.
		Assert.Equal(2, Made.count);
		Assert.NotNull(GameObject.Find("UIRoot"));
		foreach (string b in new[] { "Button-2Hints", "Button-5Hints", "Panel-Purchase/Button-Close", "Button-Hints",
			"HintRequester-Offset/Button-Yes", "HintRequester-Offset/Button-No", "Free-Hint/Button-HintsFB", "Free-Hint/Button-HintsTW" })
			Assert.Same(hints.gameObject, GameObject.Find(b).GetComponent<UIButtonMessage>().target);
		Assert.Equal(-5000, Y("Panel-loading"));

		// Loading is shown again and three hints are saved before Level_01 loads; the new scene is
		// expected to hide it again, read hints back from "h" and point fingerGestures at its own
		// gesture object, with no new copies made.
		GameObject.Find("Panel-loading").transform.localPosition = Vector3.zero;
		PlayerPrefs.SetInt("h", 3);
		Host.Load("Level_01");
		Host.Frame();
		Assert.Equal(2, Made.count);
		Assert.Equal(3, hints.hints);
		Assert.Equal(-5000, Y("Panel-loading"));
		Assert.Same(GameObject.Find("_FingerGestureObj"), hints.fingerGestures);
		Assert.Empty(Host.Errors);
	}

	static GameFunctions Functions(bool sameAsAbove = true)
	{
		GameFunctions f = Scene.Add<GameFunctions>("GameFunctions");
		// The two ids differ, so the URL tells which one the rate link used: the bundle id when
		// androidSameAsAbove is true, the inspector id when it is false.
		f.bundleIdentifier = "com.maker.game";
		f.androidID = "set.in.inspector";
		f.androidSameAsAbove = sameAsAbove;
		return f;
	}

	[Fact]
	public void GameFunctionsSetsPricesKeepsEightKeysAndRatesTheGame()
	{
		Start(null);
		Functions();
		Button("Button-Rate", null, "rateButtonPressed", GameObject.Find("GameFunctions"));
		Host.Frame();
		// The price holds a no-break space (U+00A0) and the label must show a plain space.
		// Changing price2Hints after the call leaves that label alone, so setPriceLabels copies
		// the text when it is called; the 5-hint price, not set here, is expected to read "GET
		// IT".
		GameFunctions.price2Hints = "1,99\u00a0\u20ac";
		GameObject.Find("GameFunctions").SendMessage("setPriceLabels");
		GameFunctions.price2Hints = "GET IT";
		Assert.Equal("1,99 \u20ac", GameObject.Find("Button-2Hints/Price/Label-Price").GetComponent<UILabel>().text);
		Assert.Equal("GET IT", GameObject.Find("Button-5Hints/Price/Label-Price").GetComponent<UILabel>().text);

		// resetPlayerPrefs has to keep these eight keys with their values 0 to 7 and delete the
		// others, ghf and Level among them.
		string[] kept = { "showInstructions", "socialPostCount", "AdCDownloadStop", "mEnable_AdC", "NotifyGift", "boot", "gamenewsshow", "h" };
		for (int i = 0; i < kept.Length; i++) PlayerPrefs.SetInt(kept[i], i);
		PlayerPrefs.SetInt("ghf", 1);
		PlayerPrefs.SetString("Level", "5");
		GameObject.Find("GameFunctions").SendMessage("resetPlayerPrefs");
		for (int i = 0; i < kept.Length; i++) Assert.Equal(i, PlayerPrefs.GetInt(kept[i], -9));
		Assert.False(PlayerPrefs.HasKey("ghf") || PlayerPrefs.HasKey("Level"));

		Click("Button-Rate");
		Assert.Equal(new[] { "market://details?id=com.maker.game" }, Host.OpenedURLs);
	}

	[Fact]
	public void GameOverShowsItsLinksAndMainMenuLoadsMain()
	{
		GameObject screen = null;
		// Starts on Prison with GameFunctions and a game-over panel whose hidden screen holds four
		// buttons, each sending "<name>ButtonPressed" to the panel.
		Scene.Start(new[] { "Prison", "main" }, () =>
		{
			Functions();
			GameOver over = Scene.Add<GameOver>("Panel-GameOver");
			// game1 and game2 open the market pages of these ids in order; rate uses
			// GameFunctions' bundle id.
			over.otherGamesAndroid_Id = new[] { "one.game", "two.game" };
			screen = over.gameOverScreen = Scene.Obj("Screen", over.transform);
			foreach (string b in new[] { "game1", "game2", "rate", "mainMenu" })
				Button(b, screen.transform, b + "ButtonPressed", over.gameObject);
			screen.SetActive(false);
		});
		GameObject.Find("Panel-GameOver").SendMessage("showGameOverScreen");
		Assert.True(screen.activeSelf);
		Click("game1");
		Click("game2");
		Click("rate");
		Assert.Equal(new[] { "market://details?id=one.game", "market://details?id=two.game", "market://details?id=com.maker.game" }, Host.OpenedURLs);
		Click("mainMenu");
		Assert.Equal("main", Application.loadedLevelName);
	}

	// ---- the rules these rest on ----

	[Fact]
	public void TheRequesterSaysOneHintOnlyForOneAndAnUnknownItemAddsNothing()
	{
		Hints hints = Start();
		// updateHints sets the count; the unknown item "10hints" adds nothing. Only exactly one
		// hint gets the singular wording, and 0 uses the plural one.
		hints.SendMessage("updateHints", 1);
		hints.SendMessage("hintsPurchased", "10hints");
		Assert.Equal(1, hints.hints);
		Assert.Equal("You have one hint\nDo you\nwant to use it now?", Requester());
		hints.SendMessage("updateHints", 0);
		Click("Button-Hints");
		Assert.Equal("You have 0 hints\nDo you\nwant to use one now?", Requester());
	}

	[Fact]
	public void AVideoHintKeepsTheOwnedHintsInPrisonARepeatIsFreeAndNothingIsAskedWhileLoading()
	{
		Hints hints = Start("Prison");
		hints.SendMessage("addHints", 2);
		// In Prison each of the three video hints asks "!!initGUI" for a hint and plays a video, a
		// repeated id "70" included, and none spends the two owned hints.
		hints.SendMessage("helperClicked", "70");
		Assert.Equal(2, hints.hints);
		hints.SendMessage("helperClicked", "70");
		Assert.Equal(2, hints.hints);
		hints.SendMessage("helperClicked", "71");
		Assert.Equal(2, PlayerPrefs.GetInt("h"));
		Assert.Equal(3, GameObject.Find("!!initGUI").GetComponent<Gui>().asked);
		Assert.Equal(3, CytarenSdk.Instance.VideosPlayed);

		Application.LoadLevel("Level_01");
		// A helperClicked sent after LoadLevel but before the frame that runs the load plays no
		// video.
		hints.SendMessage("helperClicked", "old");
		Assert.Equal(3, CytarenSdk.Instance.VideosPlayed);
		Host.Frame();
		// On Level_01 the GUI is asked once for each call, a repeated id included, and the count
		// stays at 2.
		hints.SendMessage("helperClicked", "old");
		hints.SendMessage("helperClicked", "old");
		Assert.Equal(2, GameObject.Find("_GUI").GetComponent<Gui>().asked);
		Assert.Equal(2, hints.hints);
	}

	[Fact]
	public void GameFunctionsKeepsTheInspectorIdDropsNegativeKeysAndSkipsMissingLabels()
	{
		// Functions(false): the rate link has to use the inspector id "set.in.inspector".
		Scene.Start(new[] { "main" }, () => Functions(false));
		// A negative "h" is deleted by resetPlayerPrefs while a kept key holding 0 stays;
		// setPriceLabels runs here with no price labels in the scene.
		PlayerPrefs.SetInt("h", -1);
		PlayerPrefs.SetInt("boot", 0);
		GameObject.Find("GameFunctions").SendMessage("resetPlayerPrefs");
		GameObject.Find("GameFunctions").SendMessage("setPriceLabels");
		GameObject.Find("GameFunctions").SendMessage("rateButtonPressed");
		Assert.False(PlayerPrefs.HasKey("h"));
		Assert.Equal(0, PlayerPrefs.GetInt("boot", -9));
		Assert.Equal(new[] { "market://details?id=set.in.inspector" }, Host.OpenedURLs);
	}
}
