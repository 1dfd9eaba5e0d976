/*
 * Exercises the sniper game's menu, tutorial and helper components on scenes built in code.
 * NewPlayer resets the host and the GameSetting singleton so that each fact starts as a new
 * player. TopBar and Tutorials assemble the objects that those components reference, and the facts
 * then send the messages that buttons, keys and triggers would send and step time through the
 * host. Later sections check music and button sounds, the time-freeze state sequence read through
 * reflection, fixed clip-name strings and the AI timer triggers.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>The sniper game's top bar, tutorials, sounds, time-freeze effect, clip names and AI triggers.</summary>
public class SniperUITests
{
	static GameSetting NewPlayer()
	{
		// The host is reset first, so GameSetting.reset runs against the fresh host before the
		// fact reads its instance.
		Host.Reset();
		GameSetting.GetInstance().reset();
		return GameSetting.GetInstance();
	}


	// ---- the top bar ----

	/// <summary>A top bar: its buttons, the experience bar over a frame 200 wide, the loading panel, the setting and hint panels.</summary>
	static TopBarLogic TopBar(bool isTop = false)
	{
		// Each button is a UIButtonMessage named after the bar method it calls, so
		// Click("TopBar/OnPushToBank") finds it by path and sends it OnClick.
		TopBarLogic bar = Scene.Add<TopBarLogic>("TopBar");
		bar.isTop = isTop;
		foreach (string f in new[] { "OnPushToBank", "OnPushToEquip", "OnPushToWeapon", "ShowPanelSetting", "ShowPanelHint" })
		{
			UIButtonMessage button = Scene.Add<UIButtonMessage>(f, bar.transform);
			button.target = bar.gameObject;
			button.functionName = f;
		}
		TopBarExperienceBar exp = bar.topBarExperienceBar = Scene.Add<TopBarExperienceBar>("Experience", bar.transform);
		exp.topBarLogic = bar;
		exp.frame = Scene.Obj("Frame", bar.transform).transform;
		// The frame is 200 wide. The facts expect the experience bar at 50 for exp 150 and at 150
		// for exp 250.
		exp.frame.localScale = new Vector3(200, 1, 1);
		bar.panelLoading = Scene.Obj("Loading", bar.transform);
		bar.panelLoading.SetActive(false);
		// Both panels are registered as prefabs built away from the origin. The panel fact expects
		// their clones under TopBar at local (0, 0, -160) with unit scale.
		bar.panelSetting = Host.Prefab(Scene.Obj("PanelSetting", null, 5, 5, 5));
		bar.panelHint = Host.Prefab(Scene.Obj("PanelHint"));
		return bar;
	}

	/// <summary>
	/// "map" comes first, so Scene.Start loads it, and the Back facts expect to end there.
	/// </summary>
	static readonly string[] SniperScenes = { "map", "shop", "Equip", "weapon" };

	static void Click(string button)
	{
		// Runs a frame after the message so that a scene load it starts completes before the next
		// check.
		GameObject.Find(button).SendMessage("OnClick");
		Host.Frame();
	}

	static void Escape()
	{
		Host.Press(KeyCode.Escape);
		// The 0.1 s gives the Escape press time to be handled and any scene change to finish.
		Host.Run(0.1f);
	}

	[Fact]
	public void TheBankOpensTheShopWithTheLoadingPanelAndBackReturnsToTheMap()
	{
		NewPlayer().playerConfiguration.exp = 150;
		Scene.Start(SniperScenes, () => TopBar());
		Host.OnScene("shop", () => Scene.Add<ToolsLogic>("Tools"));
		// Exp 150 gives a bar a quarter of the 200-wide frame.
		Assert.Equal(50f, GameObject.Find("TopBar/Experience").transform.localScale.x);
		// No frame runs yet: the loading panel, the transmitted "bank" and the bank source are
		// already set, while "shop" shows only after the next frame.
		GameObject.Find("TopBar/OnPushToBank").SendMessage("OnClick");
		Assert.True(GameObject.Find("TopBar/Loading").activeSelf);
		Assert.Equal("bank", LevelController.GetInstance().transmitObject);
		Assert.Equal(GameSetting.BANK_SOURCE.TOPBAR, GameSetting.GetInstance().bankSource);
		Host.Frame();
		Assert.Equal("shop", Application.loadedLevelName);
		GameObject.Find("Tools").SendMessage("OnBack");
		Host.Frame();
		Assert.Equal("map", Application.loadedLevelName);
	}

	[Fact]
	public void BackGoesThroughEachSceneLeftInTurn()
	{
		NewPlayer();
		Scene.Start(SniperScenes, () => TopBar());
		Host.OnScene("Equip", () => TopBar());
		Host.OnScene("weapon", () => TopBar());
		Click("TopBar/OnPushToEquip");
		Click("TopBar/OnPushToWeapon");
		// Back undoes the visits in reverse order: weapon goes back to Equip, and Equip to map.
		foreach (string scene in new[] { "Equip", "map" })
		{
			GameObject.Find("TopBar").SendMessage("OnBack");
			Host.Frame();
			Assert.Equal(scene, Application.loadedLevelName);
		}
	}

	[Fact]
	public void EquipAndWeaponOpenTheirScenesAndEscapeGoesBackOnlyWhereTheBarAllowsIt()
	{
		GameSetting setting = NewPlayer();
		// Only the map's bar is built with isTop. In Equip, Escape stays put and the menu's OnBack
		// goes to map.
		Scene.Start(SniperScenes, () => TopBar(true));
		Host.OnScene("Equip", () => { TopBar(); Scene.Add<TopMenuController>("Menu"); });
		Host.OnScene("weapon", () => TopBar());
		Click("TopBar/OnPushToEquip");
		Assert.Equal("Equip", Application.loadedLevelName);
		Escape();
		Assert.Equal("Equip", Application.loadedLevelName);
		GameObject.Find("Menu").SendMessage("OnBack");
		Host.Frame();
		Assert.Equal("map", Application.loadedLevelName);

		setting.isTutorialsOver = true;
		TopBarLogic top = Object.FindObjectOfType<TopBarLogic>();
		// With the tutorials over, Escape on the map's top bar keeps the bar alive. In weapon,
		// goBack decides whether Escape leaves.
		Escape();
		Assert.False(top == null);
		Click("TopBar/OnPushToWeapon");
		Assert.Equal("weapon", Application.loadedLevelName);
		GameObject.Find("TopBar").GetComponent<TopBarLogic>().goBack = false;
		Escape();
		Assert.Equal("weapon", Application.loadedLevelName);
		GameObject.Find("TopBar").GetComponent<TopBarLogic>().goBack = true;
		Escape();
		Assert.Equal("map", Application.loadedLevelName);
	}

	[Fact]
	public void TheExperienceBarFollowsTheLevelRateAndThePanelsComeUpUnderTheBar()
	{
		GameSetting setting = NewPlayer();
		Scene.Start(SniperScenes, () => TopBar());
		TopBarLogic bar = GameObject.Find("TopBar").GetComponent<TopBarLogic>();
		// A new player starts with the experience bar hidden; updateUserInfo after exp 250 sizes
		// it to 150.
		Assert.False(bar.topBarExperienceBar.gameObject.activeSelf);
		setting.playerConfiguration.exp = 250;
		bar.updateUserInfo();
		Host.Frame();
		Assert.Equal(150f, bar.topBarExperienceBar.transform.localScale.x);
		Click("TopBar/ShowPanelSetting");
		Click("TopBar/ShowPanelHint");
		foreach (string panel in new[] { "TopBar/PanelSetting(Clone)", "TopBar/PanelHint(Clone)" })
		{
			Transform t = GameObject.Find(panel).transform;
			Assert.Equal(new Vector3(0, 0, -160), t.localPosition);
			Assert.Equal(Vector3.one, t.localScale);
		}
	}

	// ---- tutorials ----

	/// <summary>
	/// A tutorial scene: a top bar whose UI moves to the Tutorials layer, the word panel, the mask, the
	/// UI controller, the tutorials controller and its step objects by state from first on, all but the
	/// first inactive. The steps are built on a new player (NewPlayer before).
	/// </summary>
	static TutorialsUIController Tutorials(int first, params TutorialsBase[] steps)
	{
		// The path "UI Root/TopBar/Fire" matches uiPaths and triggerPath, and the first fact
		// expects Fire moved to the Tutorials layer.
		GameObject bar = Scene.Obj("TopBar", Scene.Obj("UI Root").transform);
		Scene.Obj("Fire", bar.transform);
		GameObject mm = Scene.Obj("MM");
		Scene.Add<UILabel>("Word", mm.transform);
		mm.SetActive(false);
		TutorialsMaskController mask = Scene.Add<TutorialsMaskController>("Mask");
		mask.gameObject.AddComponent<MeshRenderer>();
		TutorialsUIController ui = Scene.Add<TutorialsUIController>("TutorialsUI");
		ui.uiPaths = new[] { "UI Root/TopBar" };
		ui.triggerPath = "UI Root/TopBar/Fire";
		ui.mmModeObject = mm;
		ui.mask = mask;
		PlayerTutorialsController player = Scene.Add<PlayerTutorialsController>("PlayerTutorials");
		// Slots below first stay null. Tutorials(18, two steps) gives 20 slots, with steps in
		// slots 18 and 19, and lastState 19.
		player.tutorialsStates = new GameObject[first + steps.Length];
		player.lastState = first + steps.Length - 1;
		for (int i = 0; i < steps.Length; i++)
		{
			steps[i].controller = ui;
			steps[i].playerTutorialsController = player;
			player.tutorialsStates[first + i] = steps[i].gameObject;
			// Only the first step starts active; the later steps wait inactive, as the remarks
			// above say.
			steps[i].gameObject.SetActive(i == 0);
		}
		Host.Frame();
		return ui;
	}

	static T Step<T>(int state, System.Action<T> set = null) where T : TutorialsBase
	{
		T step = Scene.Add<T>("State" + state);
		// Only the universal controller takes its state number; the other step types are left as
		// made.
		TutorialsStateUniversallyController u = step as TutorialsStateUniversallyController;
		if (u != null) u.state = state;
		if (set != null) set(step);
		return step;
	}

	/// <summary>
	/// Reads the shown word from the label under the word panel.
	/// </summary>
	static string Word(TutorialsUIController ui) { return ui.mmModeObject.GetComponentInChildren<UILabel>().text; }
	/// <summary>
	/// Looks up the word expected for a key, for comparison with what the panel shows.
	/// </summary>
	static string Word(string key) { return GameSetting.GetInstance().wordManager.GetWord(key); }
	/// <summary>
	/// The last finished state; the facts read -1 while no state has finished.
	/// </summary>
	static int StateOver { get { return Object.FindObjectOfType<PlayerTutorialsController>().stateOver; } }

	[Fact]
	public void ATutorialStepShowsItsWordEndsOnTheMaskAndTheNextComesAfterItsDelay()
	{
		NewPlayer();
		TutorialsUIController ui = Tutorials(0,
			Step<TutorialsStateUniversallyController>(0, s => { s.isMaskEvent = true; s.shouldLoadNextState = true; s.loadNextStateDelay = 1; }),
			Step<TutorialsStateUniversallyController>(1));
		Assert.True(ui.mmModeObject.activeSelf);
		Assert.Equal(Word("m1"), Word(ui));
		Assert.Equal(LayerMask.NameToLayer("Tutorials"), GameObject.Find("UI Root/TopBar/Fire").layer);
		Renderer mask = ui.mask.GetComponent<Renderer>();
		// The mask starts half faded.
		Assert.Equal(0.5f, mask.material.GetFloat("_Alpha"));
		// a helper's rectangle is cut out of the mask, which still fades
		ui.mask.maskHelper = Scene.Obj("Helper", null, 2, 3).transform;
		ui.mask.maskHelper.localScale = new Vector3(4, 2, 1);
		Host.Frame();
		// A helper at (2, 3) scaled 4 by 2 gives 2 - 2 = 0, 3 - 1 = 2, 2 + 2 = 4 and 3 + 1 = 4, in
		// that order.
		Assert.Equal(new Vector4(0, 2, 4, 4), mask.material.GetVector("_Rect"));

		// A trigger click does not finish a mask-event step; the mask release does, and after it
		// the mask fades to 0.
		ui.OnTriggerClick();
		Assert.Equal(-1, StateOver);
		ui.OnMaskRelease();
		Assert.Equal(0, StateOver);
		Host.Frame();
		Assert.Equal(0f, mask.material.GetFloat("_Alpha"));
		Host.Run(0.5f);
		// By 0.5 s, State0 can no longer be found; State1 is still inactive, and GameObject.Find
		// skips inactive objects.
		Assert.Null(GameObject.Find("State0"));
		Assert.Null(GameObject.Find("State1"));
		Host.Run(0.8f);
		// By 1.3 s, after the 1 s delay, the next step shows "m2". A trigger click on this last
		// state ends the tutorials and saves the flag.
		Assert.Equal(Word("m2"), Word(ui));
		Assert.False(GameSetting.GetInstance().isTutorialsOver);
		ui.OnTriggerClick();
		Assert.Equal(1, StateOver);
		Assert.True(GameSetting.GetInstance().isTutorialsOver);
		Assert.Equal(1, PlayerPrefs.GetInt("isTutorialsOver"));
	}

	[Fact]
	public void TheFirstStepShowsTwoWordsAndAnEndlessStepItsOwnAndCallsItsEvent()
	{
		NewPlayer();
		TutorialsUIController ui = Tutorials(1, Step<Tutorials_1_Controller>(1),
			Step<TutorialsStateUniversallyController>(2, s => { s.tab = 1; s.endless = 3; s.eventObjectName = "Target"; s.eventFuncName = "Play"; }));
		AudioSource target = Scene.Add<AudioSource>("Target");
		Assert.Equal(Word("m1"), Word(ui));
		// The first step needs two releases: the first swaps "m1" for "m2" and the second finishes
		// state 1.
		ui.OnMaskRelease();
		Assert.Equal(Word("m2"), Word(ui));
		Assert.Equal(-1, StateOver);
		ui.OnMaskRelease();
		Assert.Equal(1, StateOver);
		Host.Run(0.1f);
		Assert.Null(GameObject.Find("State1"));
		Assert.Equal(Word("p3"), Word(ui));
		// The endless step's release does not call its event; only the trigger click sends Play to
		// Target and starts the audio.
		ui.OnMaskRelease();
		Assert.False(target.isPlaying);
		ui.OnTriggerClick();
		Assert.True(target.isPlaying);
	}

	[Fact]
	public void Step18EndsTwoSecondsAfterTheReleaseAndStep25OnARegionClickAbove04()
	{
		NewPlayer();
		TutorialsUIController ui = Tutorials(18, Step<Tutorials_18_Controller>(18), Step<TutorialsStateUniversallyController>(19));
		Assert.Equal(Word("m19"), Word(ui));
		ui.OnMaskRelease();
		// At 1.9 s after the release step 18 is not over, at 2.1 s it is, and the next word
		// follows within 0.3 s.
		Host.Run(1.9f);
		Assert.Equal(-1, StateOver);
		Host.Run(0.2f);
		Assert.Equal(18, StateOver);
		Host.Run(0.3f);
		Assert.Equal(Word("m20"), Word(ui));

		NewPlayer();
		ui = Tutorials(25, Step<Tutorials_25_Controller>(25), Step<TutorialsStateUniversallyController>(26));
		PlayerConfiguration pc = GameSetting.GetInstance().playerConfiguration;
		Assert.Equal(Word("m26"), Word(ui));
		// A region click with sensitivity 0.4 does not end step 25; one with 0.8 does and leaves
		// the sensitivity at 0.5.
		pc.sensitivity = 0.4f;
		ui.eventObject.SendMessage("OnRegionClick");
		Assert.Equal(-1, StateOver);
		pc.sensitivity = 0.8f;
		ui.eventObject.SendMessage("OnRegionClick");
		Assert.Equal(25, StateOver);
		Assert.Equal(0.5f, pc.sensitivity);
		Host.Run(0.4f);
		Assert.Equal(Word("m27"), Word(ui));
	}

	[Fact]
	public void TheWordsFileHoldsEveryWordTheTutorialsAskFor()
	{
		WordManager words = NewPlayer().wordManager;
		// Keys m1 to m27 and p0 to p4; a lookup that returns the key itself counts as a missing
		// word.
		foreach (string key in Enumerable.Range(1, 27).Select(i => "m" + i).Concat(Enumerable.Range(0, 5).Select(i => "p" + i)))
			Assert.NotEqual(key, words.GetWord(key));
	}

	[Fact]
	public void Story1StartsThePlayerAt20HitPoints()
	{
		NewPlayer();
		SnipUIManager ui = Scene.Add<SnipUIManager>("SnipUIManager");
		ui.hpLabel = Scene.Add<UILabel>("Hp", ui.transform);
		ui.hpFrame = Scene.Obj("HpFrame", ui.transform).transform;
		ui.hpFrame.localScale = new Vector3(200, 1, 1);
		ui.hpBar = Scene.Obj("HpBar", ui.transform).transform;
		FPSPlayer player = Scene.Add<FPSPlayer>("FPS Player", Scene.Obj("!!!FPS Player Main").transform);
		player.snipUIManager = ui;
		Scene.Add<TutorialsStory1Helper>("Story1");
		// One frame lets the Story1 helper set the player to 20 hit points; the bar is then 40 on
		// the 200-wide frame.
		Host.Frame();
		Assert.Equal(20f, player.hitPoints);
		Assert.Equal("20", ui.hpLabel.text);
		Assert.Equal(40f, ui.hpBar.localScale.x);
	}

	// ---- music and button sounds ----

	static AudioClip Clip(string name) { return new AudioClip { name = name }; }

	/// <summary>A menu scene: the music controller with its music prefab, and a button that plays the first button sound.</summary>
	static void SoundScene()
	{
		// The music object that the controller is given as a prefab; its looping source is what
		// the facts find as "UIBackgroundAudio".
		UIBackgroundAudio music = Scene.Add<UIBackgroundAudio>("Music");
		music.btn1 = Clip("btn1");
		music.gameObject.AddComponent<AudioSource>().loop = true;
		Scene.Add<UIBackgroundAudioController>("AudioController").backgroundAudio = Host.Prefab(music.gameObject);
		Scene.Add<UIButtonSoundGobal>("Button").messageName = "PlayButton1Sound";
	}

	[Fact]
	public void MusicFollowsItsSettingIsMadeOnceAndButtonsSoundOnlyWithSoundOn()
	{
		PlayerConfiguration pc = NewPlayer().playerConfiguration;
		Scene.Start(SniperScenes, SoundScene);
		Host.OnScene("shop", SoundScene);
		// The extra frame lets the controller bring up the music before its object is looked up.
		Host.Frame();
		AudioSource music = GameObject.Find("UIBackgroundAudio").audio;
		Assert.True(music.isPlaying);
		Click("Button");
		Assert.Equal("btn1", music.OneShots.Single().name);
		// With both settings off, the music stops and a further click adds no one-shot.
		pc.isMusicOn = pc.isSoundOn = false;
		Click("Button");
		Assert.False(music.isPlaying);
		Assert.Single(music.OneShots);
		Application.LoadLevel("shop");
		Host.Run(0.1f);
		// After loading "shop", exactly one music object exists and it keeps the same source,
		// which plays again once music is turned back on.
		Assert.Same(music, Object.FindObjectsOfType<UIBackgroundAudio>().Single().audio);
		pc.isMusicOn = true;
		Host.Frame();
		Assert.True(music.isPlaying);
	}

	[Fact]
	public void WithoutTheMusicObjectButtonSoundsReachTheSnipUIManager()
	{
		NewPlayer();
		SnipUIManager ui = Scene.Add<SnipUIManager>("SnipUIManager");
		ui.btn2 = Clip("btn2");
		AudioSource source = ui.gameObject.AddComponent<AudioSource>();
		Scene.Add<UIButtonSoundGobal>("Button").messageName = "PlayButton2Sound";
		Click("Button");
		// With no music object in the scene, the button's PlayButton2Sound lands on the
		// SnipUIManager's source, and sound off stops it.
		Assert.Equal("btn2", source.OneShots.Single().name);
		GameSetting.GetInstance().playerConfiguration.isSoundOn = false;
		Click("Button");
		Assert.Single(source.OneShots);
	}

	// ---- the time-freeze effect ----

	[Fact]
	public void TimeFreezeRampsWhileTheZombiesAreSlowedAndRestsAfter()
	{
		Host.Reset();
		EndlessSniperController env = Scene.Add<EndlessSniperController>("EndlessSniperController");
		GameObject ui = Scene.Obj("UI");
		ui.AddComponent<EndlessSniperUIManager>().endlessSniperController = env;
		TimeFreezeFXController fx = ui.AddComponent<TimeFreezeFXController>();
		string states = "";
		// Each 0.1 s frame appends the first letter of the controller's private state field. There
		// are 2 frames at normal speed, 10 slowed and 8 after, 20 letters in all.
		System.Action<int> run = n => { for (int i = 0; i < n; i++) { Host.Frame(0.1f); states += fx.GetType().GetField("state", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(fx).ToString()[0]; } };
		run(2);
		env.zombieMotionSpeed = 0.5f;
		run(10);
		env.zombieMotionSpeed = 1f;
		run(8);
		Assert.Equal("SSIIIIDDDIIIIDDDDSSS", states);
	}

	// ---- weapon and camera clip names ----

	static string Names(ObjectAnimName n)
	{
		// Nineteen getters joined by "|" give 18 separators, and a clip that an object does not
		// have leaves an empty segment.
		return string.Join("|", new[] { n.GetEmpty(), n.GetRifleSprinting(), n.GetPistolSprinting(), n.GetFire(), n.GetReLoad(), n.GetReady(),
			n.GetMeleeSwingLeft(), n.GetMeleeSwingRight(), n.GetSONE(), n.GetSTWO(), n.GetNeutral(), n.GetReloadSingle(), n.GetSwitch(),
			n.GetReloadMPFive(), n.GetLand(), n.GetReloadPistol(), n.GetReloadAKFourSev(), n.GetBoom(), n.GetDie() });
	}

	[Fact]
	public void EachWeaponAndTheCameraNameTheirClipsAndNothingForAClipTheyHaveNot()
	{
		Assert.Equal("|[000218]RifleSprinting||[000235]Fire|[000251]Reload|[000261]Ready|||||||||||||", Names(new AKAnimName()));
		Assert.Equal("[000225]Take 001|[000218]RifleSprinting|[000217]PistolSprinting|[000239]Fire|[000269]Reload|[000255]Ready|"
			+ "[000278]MeleeSwingLeft|[000281]MeleeSwingRight|[000283]s1|[000284]s2|||||||||", Names(new ElecSawAnimName()));
		Assert.Equal("|[000218]RifleSprinting|[000219]__RifleSprinting|[000250]Fire|[000265]Reload|[000276]Ready|||||[000275]Neutral||||||||",
			Names(new SniperAnimName()));
		Assert.Equal("||||||[000210]CameraMeleeSwingLeft|[000211]CameraMeleeSwingRight||||[000215]CameraReloadSingle|[000216]CameraSwitch|"
			+ "[000213]CameraReloadMP5|[000209]CameraLand|[000214]CameraReloadPistol|[000212]CameraReloadAK47|[000220]cameraBoomAnimation|[000222]dieAnime2",
			Names(new CameraAnimName()));
		Assert.Equal("|[000218]RifleSprinting|[000217]PistolSprinting||||||||||||||||", Names(new UnArmedAnimName()));
	}

	// ---- AI triggers ----

	[Fact]
	public void TheTimerTriggerFiresOnlyAfterItsDurationAndTheSkeletonAlways()
	{
		Host.Reset();
		GameObject ai = Scene.Obj("AI");
		AIBehaviors fsm = ai.AddComponent<AIBehaviors>();
		TimerTrigger timer = ai.AddComponent<TimerTrigger>();
		timer.duration = 2;
		TriggerSkeleton skeleton = ai.AddComponent<TriggerSkeleton>();
		Host.Frame();
		// The skeleton trigger fires at once, while the 2 s timer fires only once the total time
		// passes 2.
		Assert.False(fsm.Fired(timer));
		Assert.True(fsm.Fired(skeleton));
		Host.Run(1.9f);
		Assert.False(fsm.Fired(timer));
		Host.Run(0.2f);
		Assert.True(fsm.Fired(timer));
		Assert.True(fsm.Fired(skeleton));
	}

	[Fact]
	public void TheTimerSpreadGoesBothWaysWithinPlusOrMinus()
	{
		Host.Reset();
		AIBehaviors fsm = Scene.Add<AIBehaviors>("AI");
		TimerTrigger[] timers = Enumerable.Range(0, 40).Select(i => fsm.gameObject.AddComponent<TimerTrigger>()).ToArray();
		// Fired is called once on each of the 40 timers before their expiry is queried.
		foreach (TimerTrigger t in timers) { t.plusOrMinusDuration = 0.5f; fsm.Fired(t); }
		// Every timer has expired by 1.5 s and none by 0.49 s, and at 1 s at least one has expired
		// and at least one has not.
		Assert.DoesNotContain(timers, t => t.DidTimeExpire(0.49f) || !t.DidTimeExpire(1.5f));
		int early = timers.Count(t => t.DidTimeExpire(1f));
		Assert.InRange(early, 1, 39);
	}
}
