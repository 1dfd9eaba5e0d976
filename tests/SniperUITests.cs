using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>Z4-Z9: the sniper game's top bar, tutorials, sounds, time-freeze effect, clip names and AI triggers.</summary>
public class SniperUITests
{
	static object Private(object o, string name)
	{
		const BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
		FieldInfo f = o.GetType().GetField(name, flags);
		return f != null ? f.GetValue(o) : o.GetType().GetProperty(name, flags).GetValue(o);
	}

	// ---- Z7: the time-freeze effect ----

	[Fact]
	public void TimeFreezeRampsWhileTheZombiesAreSlowedAndRestsAfter()
	{
		Host.Reset();
		EndlessSniperController env = Scene.Add<EndlessSniperController>("EndlessSniperController");
		GameObject ui = Scene.Obj("UI");
		ui.AddComponent<EndlessSniperUIManager>().endlessSniperController = env;
		TimeFreezeFXController fx = ui.AddComponent<TimeFreezeFXController>();
		string states = "";
		System.Action<int> run = n => { for (int i = 0; i < n; i++) { Host.Frame(0.1f); states += Private(fx, "state").ToString()[0]; } };
		run(2);
		env.zombieMotionSpeed = 0.5f;
		run(10);
		env.zombieMotionSpeed = 1f;
		run(8);
		Assert.Equal("SSIIIIDDDIIIIDDDDSSS", states);
	}

	// ---- Z8: weapon and camera clip names ----

	static string Names(ObjectAnimName n)
	{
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

	[Fact]
	public void EveryWeaponFiresReloadsAndSprintsUnderItsOwnClipNames()
	{
		ObjectAnimName[] weapons = typeof(ObjectAnimName).Assembly.GetTypes()
			.Where(t => t.IsSubclassOf(typeof(ObjectAnimName)) && t != typeof(CameraAnimName) && t != typeof(UnArmedAnimName))
			.Select(t => (ObjectAnimName)System.Activator.CreateInstance(t)).ToArray();
		Assert.Equal(16, weapons.Length);
		Assert.Equal(16, weapons.Select(w => w.GetFire()).Distinct().Count());
		Assert.All(weapons, w =>
		{
			Assert.Equal("[000218]RifleSprinting", w.GetRifleSprinting());
			Assert.EndsWith("]Fire", w.GetFire());
			Assert.EndsWith("]Reload", w.GetReLoad());
			Assert.Equal("", w.GetDie() + w.GetBoom() + w.GetSwitch());
		});
		Assert.Equal(new ShotGunAnimName().GetNeutral(), new SniperAnimName().GetNeutral());
	}

	// ---- Z9: AI triggers ----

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
		foreach (TimerTrigger t in timers) { t.plusOrMinusDuration = 0.5f; fsm.Fired(t); }
		Assert.DoesNotContain(timers, t => t.DidTimeExpire(0.49f) || !t.DidTimeExpire(1.5f));
		int early = timers.Count(t => t.DidTimeExpire(1f));
		Assert.InRange(early, 1, 39);
	}

	// ---- Z5: tutorials ----

	/// <summary>
	/// A tutorial scene: a top bar whose UI moves to the Tutorials layer, the word panel, the mask, the
	/// UI controller, the tutorials controller and its inactive step objects, the first one active.
	/// </summary>
	static TutorialsUIController Tutorials(params TutorialsBase[] steps)
	{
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
		player.tutorialsStates = new GameObject[steps.Length];
		player.lastState = steps.Length - 1;
		for (int i = 0; i < steps.Length; i++)
		{
			steps[i].controller = ui;
			steps[i].playerTutorialsController = player;
			player.tutorialsStates[i] = steps[i].gameObject;
			steps[i].gameObject.SetActive(i == 0);
		}
		Host.Frame();
		return ui;
	}

	static T Step<T>(int state, System.Action<T> set = null) where T : TutorialsBase
	{
		T step = Scene.Add<T>("State" + state);
		TutorialsStateUniversallyController u = step as TutorialsStateUniversallyController;
		if (u != null) u.state = state;
		if (set != null) set(step);
		return step;
	}

	static string Word(TutorialsUIController ui) { return ui.mmModeObject.GetComponentInChildren<UILabel>().text; }

	[Fact]
	public void ATutorialStepShowsItsWordEndsOnTheMaskAndTheNextComesAfterItsDelay()
	{
		Host.Reset();
		TutorialsUIController ui = Tutorials(
			Step<TutorialsStateUniversallyController>(0, s => { s.isMaskEvent = true; s.shouldLoadNextState = true; s.loadNextStateDelay = 1; }),
			Step<TutorialsStateUniversallyController>(1));
		PlayerTutorialsController player = GameObject.Find("PlayerTutorials").GetComponent<PlayerTutorialsController>();
		GameSetting setting = GameSetting.GetInstance();
		Assert.True(ui.mmModeObject.activeSelf);
		Assert.Equal(setting.wordManager.GetWord("m1"), Word(ui));
		Assert.Equal(LayerMask.NameToLayer("Tutorials"), GameObject.Find("UI Root/TopBar/Fire").layer);
		Renderer mask = ui.mask.GetComponent<Renderer>();
		Assert.Equal(0.5f, mask.material.GetFloat("_Alpha"));

		ui.OnTriggerClick();
		Assert.Equal(-1, player.stateOver);
		ui.OnMaskRelease();
		Assert.Equal(0, player.stateOver);
		Host.Frame();
		Assert.Equal(0f, mask.material.GetFloat("_Alpha"));
		Host.Run(0.5f);
		Assert.Null(GameObject.Find("State0"));
		Assert.Null(GameObject.Find("State1"));
		Host.Run(0.8f);
		Assert.NotNull(GameObject.Find("State1"));
		Assert.Equal(setting.wordManager.GetWord("m2"), Word(ui));
		Assert.False(setting.isTutorialsOver);
		ui.OnTriggerClick();
		Assert.Equal(1, player.stateOver);
		Assert.True(setting.isTutorialsOver);
	}
}
