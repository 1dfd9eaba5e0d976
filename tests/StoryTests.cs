/*
 * Checks that loading a mission scene starts its story. Play resets the host and GameSetting,
 * registers the mission's scene with MissionScene as its builder, loads a menu scene, then hands
 * the mission to LevelController and loads through loadLevelAsync. StoryObject builds a disabled
 * SFSM_Sniper_Zombie set up by story name; with prefab true it is registered as the resource
 * "Story/" plus its name instead of being placed in the scene. The facts then call
 * StoryController's event methods, compare the UI labels, the story's counters and saved prefs,
 * and read the mission table that GameSetting holds.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static SFSM_Sniper_Zombie;

/// <summary>
/// A story mission started when its scene loads (StoryController), the story's events, and
/// the mission table (StaticMissionContent) that GameSetting reads.
/// </summary>
public class StoryTests
{
	static GameSetting Setting { get { return GameSetting.GetInstance(); } }

	static StaticMissionContent.Mission Mission(string story)
	{
		// First throws when no mission has that story.
		return Setting.staticMissionContent.missions.First(m => m.story == story);
	}

	/// <summary>A story object as its scene or prefab holds it: the state machine waits disabled.</summary>
	static GameObject StoryObject(string story)
	{
		SFSM_Sniper_Zombie sm = Scene.Add<SFSM_Sniper_Zombie>(story);
		sm.enabled = false;
		// Story2 is the protect story and Story3 the timed one; Story2 also lists FatRun and Fat
		// besides Walker.
		sm.storyEnemyType = story == "Story2" ? StoryEnemyType.Protect : StoryEnemyType.Normal;
		sm.storyType = story == "Story3" ? StoryType.Time : StoryType.Kill;
		sm.zombieTypes = story == "Story2" ? new[] { "Walker", "FatRun", "Fat" } : new[] { "Walker", "Crawler" };
		return sm.gameObject;
	}

	static UILabel Label(string name, Transform parent)
	{
		return Scene.Obj(name, parent).AddComponent<UILabel>();
	}

	/// <summary>The mission scene: the UI with its panels and labels, the story controller, the story object unless a prefab holds it.</summary>
	static void MissionScene(string story, bool prefab)
	{
		SnipUIManager ui = Scene.Add<SnipUIManager>("SnipUIManager");
		Transform t = ui.transform;
		ui.killNumPanel = (ui.killNumLabel = Label("KillNum", t)).gameObject;
		ui.timePanel = (ui.timeLabel = Label("Time", t)).gameObject;
		ui.hpPanel = (ui.hpLabel = Label("Hp", t)).gameObject;
		// HpFrame is 200 wide, so an hp rate of 0.25 should give a bar of 50.
		ui.hpFrame = Scene.Obj("HpFrame", ui.hpPanel.transform).transform;
		ui.hpFrame.localScale = new Vector3(200, 1, 1);
		ui.hpBar = Scene.Obj("HpBar", ui.hpPanel.transform).transform;
		ui.headShotPanel = (ui.headShotLabel = Label("HeadShot", t)).gameObject;
		ui.headShotPanel.SetActive(false);
		ui.killStreakLabel = Label("KillStreak", t);
		ui.newZombieTypePanel = (ui.newZombieTypeLabel = Label("NewZombieType", t)).gameObject;
		ui.newZombieTypePanel.SetActive(false);
		Scene.Add<StoryController>("StoryController").snipUIManager = ui;
		// With a prefab, the scene holds no story object, and the story has to come from the
		// registered resource.
		if (!prefab) StoryObject(story);
	}

	/// <summary>
	/// A new player (GameSetting.reset on fresh prefs), changed by player; from a menu scene the
	/// story's mission is handed to LevelController and its scene loaded, as the mission list does.
	/// </summary>
	static StoryController Play(string story, System.Action<PlayerConfiguration> player = null, bool prefab = false)
	{
		Host.Reset();
		Setting.reset();
		// The player is changed after the reset and before any load, so the mission starts with
		// those settings.
		if (player != null) player(Setting.playerConfiguration);
		StaticMissionContent.Mission m = Mission(story);
		if (prefab) Host.Resource("Story/" + story, Host.Prefab(StoryObject(story)));
		Host.Scenes("menu", m.scen);
		Host.OnScene(m.scen, () => MissionScene(story, prefab));
		Host.Load("menu");
		// nextMission is set before loadLevelAsync, and the following frame finishes the load.
		LevelController.nextMission = m;
		LevelController.GetInstance().loadLevelAsync(m.scen);
		Host.Frame();
		return Object.FindObjectOfType<StoryController>();
	}

	static SnipUIManager UI { get { return Object.FindObjectOfType<SnipUIManager>(); } }

	static SFSM_Sniper_Zombie Story(string name)
	{
		return GameObject.Find(name).GetComponent<SFSM_Sniper_Zombie>();
	}

	// ---- the story starts on the scene load ----

	[Fact]
	public void LoadedMissionStartsItsStoryAndAnnouncesNewZombiesOnce()
	{
		// A player who has met only Walker. After about 1 s, "Fat" is announced and saved with
		// Walker, while FatRun is neither announced nor saved.
		StoryController sc = Play("Story2", p => p.meetZombieTypes = new[] { "Walker" });
		SFSM_Sniper_Zombie sm = Story("Story2");
		Assert.Same(sc, sm.storyController);
		Assert.Same(Mission("Story2"), sm.mission);
		Assert.True(sm.enabled);
		Assert.Same(sm.gameObject, sc.currentStoryGameObject);
		Assert.True(sc.isProtectMode);
		Assert.True(UI.hpPanel.activeSelf);
		Assert.True(UI.killNumPanel.activeSelf);
		Assert.False(UI.timePanel.activeSelf);

		Host.Run(0.9f);
		Assert.False(UI.newZombieTypePanel.activeSelf);
		Host.Run(0.2f);
		Assert.True(UI.newZombieTypePanel.activeSelf);
		Assert.Equal("Fat", UI.newZombieTypeLabel.text);
		Assert.Equal(new[] { "Walker", "Fat" }, Setting.playerConfiguration.meetZombieTypes);
		Assert.Equal("Walker,Fat", PlayerPrefs.GetString("meetZombieTypes"));

		// Reloading Bridge keeps the story running and shows no announcement, since Fat is already
		// saved.
		LevelController.GetInstance().loadLevelAsync("Bridge");
		Host.Run(1.5f);
		Assert.True(Story("Story2").enabled);
		Assert.False(UI.newZombieTypePanel.activeSelf);
	}

	[Fact]
	public void APrefabStoryIsLoadedAndAFirstPlayerMeetsItsZombiesSilently()
	{
		// A fresh player starts Story3 from the prefab: the time panel is shown, and Walker and
		// Crawler are saved with no announcement.
		StoryController sc = Play("Story3", prefab: true);
		SFSM_Sniper_Zombie sm = Story("Story3");
		Assert.True(sm.enabled);
		Assert.Same(sc, sm.storyController);
		Assert.False(sc.isProtectMode);
		Assert.True(UI.timePanel.activeSelf);
		Assert.False(UI.killNumPanel.activeSelf);
		Assert.False(UI.hpPanel.activeSelf);
		Host.Run(1.1f);
		Assert.False(UI.newZombieTypePanel.activeSelf);
		Assert.Equal(new[] { "Walker", "Crawler" }, Setting.playerConfiguration.meetZombieTypes);
	}

	[Fact]
	public void TutorialStoriesRememberNewZombiesWithoutShowingThem()
	{
		// In the tutorial story, the new types are saved but the panel stays hidden.
		Play("Tutorials1", p => p.meetZombieTypes = new[] { "Fat" });
		Host.Run(1.1f);
		Assert.False(UI.newZombieTypePanel.activeSelf);
		Assert.Equal(new[] { "Walker", "Crawler", "Fat" }, Setting.playerConfiguration.meetZombieTypes);
	}

	// ---- the story's events ----

	[Fact]
	public void StoryEventsReachTheStoryAndTheUIAndADeathEndsIt()
	{
		StoryController sc = Play("Story2");
		Host.Frame();
		SFSM_Sniper_Zombie sm = Story("Story2");
		Assert.Same(sc, UI.storyController);

		// A 7-gold headshot shows as "+10" in this mission, while the no-mission fact shows "+7".
		sc.addHeadShot(7);
		Assert.Equal(10, sm.gold);
		Assert.Equal(1, sm.headShotNum);
		Assert.Equal("+10", UI.headShotLabel.text);
		Assert.True(UI.headShotPanel.activeSelf);
		sc.addShot();
		Assert.Equal(1, sm.shotNum);

		sc.updateKillStreak(3);
		sc.OnUpdateKillNum(4, 10);
		// 75.5 s is shown as "01:15", and an hp rate of 0.25 is shown as "25%".
		sc.OnUpdateTime(75.5f);
		sc.OnNPCUpdateHp(0.25f);
		Assert.Equal("x3", UI.killStreakLabel.text);
		Assert.Equal("4/10", UI.killNumLabel.text);
		Assert.Equal("01:15", UI.timeLabel.text);
		Assert.Equal("25%", UI.hpLabel.text);
		Assert.Equal(50, UI.hpBar.localScale.x);
		Assert.Equal(0.25f, sc.protectTargetHpRate);

		Assert.False(sc.isOver);
		sc.OnNPCDie();
		Assert.True(sc.isOver);
		// continueMission clears isOver after the NPC's death and keeps the same running story.
		sc.continueMission();
		Assert.False(sc.isOver);
		Assert.Same(sm, Story("Story2"));
		Assert.True(sm.enabled);
		sc.OnPlayerDie();
		Assert.True(sc.isOver);
	}

	[Fact]
	public void GoldRateFollowsTheWornGlove()
	{
		StoryController sc = Play("Story1");
		Host.Frame();
		Assert.Equal(1f, sc.goldRate());
		// Wearing "glove_leather" raises the gold rate from 1 to 1.2.
		sc = Play("Story1", p => p.glove.itemId = "glove_leather");
		Host.Frame();
		Assert.Equal(1.2f, sc.goldRate(), 5);
	}

	[Fact]
	public void WithoutAMissionNothingStartsAndHeadshotGoldIsShownUnscaled()
	{
		Host.Reset();
		Setting.reset();
		Host.Scenes("Farm");
		Host.OnScene("Farm", () => MissionScene("Story1", false));
		// With no mission handed over, the story stays disabled and its shot count stays 0, and
		// the headshot panel is hidden again by 1.1 s.
		LevelController.nextMission = null;
		Host.Load("Farm");
		Host.Frame();
		StoryController sc = Object.FindObjectOfType<StoryController>();
		Assert.False(Story("Story1").enabled);
		Assert.False(sc.isOver);

		sc.addHeadShot(7);
		sc.addShot();
		sc.OnPlayerDie();
		Assert.Equal("+7", UI.headShotLabel.text);
		Assert.Equal(0, Story("Story1").shotNum);
		Host.Run(1.1f);
		Assert.False(UI.headShotPanel.activeSelf);
	}

	// ---- the mission table ----

	[Fact]
	public void TheTableIsReadIntoMissionsPastItsHeader()
	{
		Setting.reset();
		StaticMissionContent.Mission[] missions = Setting.staticMissionContent.missions;
		// Five missions, in table order.
		Assert.Equal(new[] { "Tutorials1", "Story1", "Story2", "Story3", "Story4" }, missions.Select(m => m.story));
		StaticMissionContent.Mission s = missions[2];
		Assert.Equal(new object[] { "Bridge", 2, "The Medic", "Keep the medic alive until the truck comes", "Protect", "sniper", "bridge" },
			new object[] { s.scen, s.difficulty, s.missionName, s.missionDescription, s.type, s.recommendWeapon, s.scenShortcut });
		Assert.Equal(new object[] { 1.2, 1.5, 1.5, 400, 2, "glove_cloth", 1, 60 },
			new object[] { s.attack_Rate, s.hp_rate, s.zombieCashRate, s.cash, s.gold, s.reward_item_id, s.reward_item_num, s.exp });
		// The mission's reward item has to name a glove that GameSetting knows.
		Assert.NotNull(Setting.gloveWithId(s.reward_item_id));
	}

	[Theory]
	[InlineData(144, 1.2, 1.5, 60, 400)]
	[InlineData(145, 2.5, 150.0, 60, 400)]
	[InlineData(146, 2.5, 155.0, 438, 14800)]
	public void From145MissionsOnTheRatesAndRewardsFollowTheCount(int done, double attack, double hp, int exp, int cash)
	{
		Setting.reset();
		Setting.playerConfiguration.completeMissionsCount = done;
		StaticMissionContent.Mission s = Mission("Story2");
		Assert.Equal(new object[] { attack, hp, exp, cash }, new object[] { s.attack_Rate, s.hp_rate, s.exp, s.cash });
	}
}
