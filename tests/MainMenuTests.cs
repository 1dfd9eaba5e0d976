/*
 * Checks the main menu's level choice. Menu resets the host, seeds PlayerPrefs with a saved Level
 * and any extra keys, builds MainMenuScene on "main" and returns the _GUI object that gets the
 * gestures; Tap taps a named button through Host and runs a frame. The asserts read the loaded
 * scene index or name, which buttons exist, MainMenuScene.Grid()'s open and locked list and the
 * count of interstitials shown.
 */
using UnityEngine;
using Xunit;

/// <summary>The main menu (StartGame), run on the example's menu scene with FingerGestures taps.</summary>
public class MainMenuTests
{
	static GameObject Menu(int? savedLevel, System.Action prefs = null)
	{
		Host.Reset();
		// Prefs are written after Reset and before "main" loads, so the menu sees them when it
		// starts.
		if (savedLevel.HasValue) PlayerPrefs.SetInt("Level", savedLevel.Value);
		if (prefs != null) prefs();
		Host.Scenes(MainMenuScene.Names);
		Host.OnScene("main", () => MainMenuScene.Build());
		Host.Load("main");
		Host.Frame();
		return GameObject.Find("_GUI");
	}

	static void Tap(GameObject menu, string button)
	{
		Host.Tap(menu, GameObject.Find(button));
		Host.Frame();
	}

	[Fact]
	public void SavedLevelOpensTheGridAndATapLoadsThatLevel()
	{
		GameObject menu = Menu(5);
		Tap(menu, "SelectLevelButton");
		Assert.Null(GameObject.Find("HorrorButton"));
		Assert.NotNull(GameObject.Find("HorrorLocked"));
		Tap(menu, "MensionButton");
		// A level is open when the scene it loads is no higher than the saved Level. Mansion level
		// n loads scene n + 1, so with 5 saved Level4 (scene 5) is open and Level5 (scene 6) is
		// locked.
		Assert.Equal("Level1 open, Level2 open, Level3 open, Level4 open, Level5 locked, Level6 locked, Level7 locked, "
			+ "Level8 locked, Level9 locked, Level10 locked, Level11 locked, Level12 locked", MainMenuScene.Grid());
		Assert.Equal("3", GameObject.Find("Level3/Text").GetComponent<TextMesh>().text);
		Tap(menu, "Level3");
		// Level3 loads scene 4, and an interstitial is shown once.
		Assert.Equal(4, Application.loadedLevel);
		Assert.Equal(1, CytarenSdk.Instance.InterstitialsShown);
	}

	[Fact]
	public void HorrorOpensAt14AndItsLevelsStartAtScene14()
	{
		GameObject menu = Menu(16);
		Tap(menu, "SelectLevelButton");
		Assert.Null(GameObject.Find("HorrorLocked"));
		Tap(menu, "HorrorButton");
		// Horror level n loads scene 13 + n: with 16 saved Level3 (scene 16) is open and Level4
		// (scene 17) is locked.
		Assert.Equal("Level1 open, Level2 open, Level3 open, Level4 locked, Level5 locked, Level6 locked", MainMenuScene.Grid());
		Tap(menu, "Level3");
		Assert.Equal(16, Application.loadedLevel);
	}

	[Fact]
	public void PlayStartsTheTutorialWithoutProgressAndThePrisonWithIt()
	{
		Tap(Menu(null), "PlayButton");
		// With no saved Level, Play loads scene 1; with Prison set it loads Level_A8 instead.
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(1, CytarenSdk.Instance.InterstitialsShown);

		Tap(Menu(9, () => PlayerPrefs.SetInt("Prison", 1)), "PlayButton");
		Assert.Equal("Level_A8", Application.loadedLevelName);
	}

	[Fact]
	public void PrisonOpensAtLevel20AndItsButtonLoadsThePrison()
	{
		// The prison stays locked with Level 19 and opens at 20.
		Tap(Menu(19), "SelectLevelButton");
		Assert.NotNull(GameObject.Find("PrisonLocked"));
		GameObject menu = Menu(20);
		Tap(menu, "SelectLevelButton");
		Assert.Null(GameObject.Find("PrisonLocked"));
		Tap(menu, "PrisonButton");
		Assert.Equal("Prison", Application.loadedLevelName);
	}

	[Fact]
	public void LockedButtonsLoadNothingAndBreakLevelsLocksLevelThree()
	{
		GameObject menu = Menu(6, () => PlayerPrefs.SetInt("BreackLevels", 1));
		Tap(menu, "SelectLevelButton");
		Tap(menu, "MensionButton");
		// BreackLevels locks Level3 even though its scene 4 is below the saved 6, while Level4 and
		// Level5 (scenes 5 and 6) stay open.
		Assert.StartsWith("Level1 open, Level2 open, Level3 locked, Level4 open, Level5 open, Level6 locked", MainMenuScene.Grid());
		Tap(menu, "Level6");
		// The locked tap leaves scene 0 loaded and shows no interstitial.
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(0, CytarenSdk.Instance.InterstitialsShown);
	}

	[Fact]
	public void FingerDownHighlightsTheButtonAndFingerUpHidesIt()
	{
		GameObject menu = Menu(null);
		Renderer highlight = GameObject.Find("ActiveMenuButton").renderer;
		// A finger down over Play turns the highlight on at (0, 150, 8); a finger up anywhere
		// turns it off.
		Host.FingerDown(menu, Host.ScreenPoint(GameObject.Find("PlayButton")));
		Assert.True(highlight.enabled);
		Assert.Equal(new Vector3(0, 150, 8), highlight.transform.position);
		Host.FingerUp(menu, Vector2.zero);
		Assert.False(highlight.enabled);
	}

	[Fact]
	public void EscapeQuitsOnlyOnTheMainMenu()
	{
		GameObject menu = Menu(null);
		Host.Press(KeyCode.Escape);
		Host.Frame();
		Assert.Equal(1, Host.QuitCount);
		// Once the level selection is open, Escape no longer quits.
		Tap(menu, "SelectLevelButton");
		Host.Press(KeyCode.Escape);
		Host.Frame();
		Assert.Equal(1, Host.QuitCount);
	}
}
