/*
 * Drives the prison level through a whole scene built in code. Build wires the menu, the gadget
 * list and the camera mover to one another and gives them every object they reference. Start
 * resets the host, optionally seeds the saved PlayerPrefs keys, registers Build for "Prison" and
 * loads it. Tap, TapMain and Drag send input at the menu object the way a player would. Each fact
 * then checks positions, flags and saved keys, and several facts load "Prison" again to see what a
 * restart keeps.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The prison level (Pleyer_Menu_Prison, GadgetsList_Prison, Camera_Move_Prison) on a scene built here.</summary>
public class PrisonLevelTests
{
	/// <summary>
	/// Static state shared by every fact through the helpers. Build sets these, so they are usable
	/// only after Start has loaded the scene, and each reload replaces them.
	/// </summary>
	static Pleyer_Menu_Prison menu;
	static GadgetsList_Prison list;
	static Camera_Move_Prison move;

	/// <summary>
	/// The 0.3 by 0.3 collider keeps neighbouring gadgets apart: gadgets sit 0.4 apart, which
	/// leaves a 0.1 gap between their boxes.
	/// </summary>
	static GameObject Box(string name, Transform parent, float x, float y, float z, string tag = "Untagged") { return Scene.Box(name, parent, x, y, z, 0.3f, 0.3f, tag); }

	/// <summary>
	/// Returns the same object so that deactivation can be chained inside an assignment or another
	/// call.
	/// </summary>
	static GameObject Off(GameObject go) { go.SetActive(false); return go; }

	/// <summary>
	/// Passes each index from 0 to count - 1 to make, in order; for example, Many(3, f) returns
	/// f(0), f(1), f(2).
	/// </summary>
	static T[] Many<T>(int count, System.Func<int, T> make) { return Enumerable.Range(0, count).Select(make).ToArray(); }

	/// <summary>Gadget i ("Gi", hidden 100 up after the first) behind its zoom plane "Si", its event "Ei" below, its icon "Mi".</summary>
	static GadgetType1 Gadget(int i)
	{
		// Spreads the 17 gadgets evenly around the camera axis: gadget 0 sits at x = -3.2 and
		// gadget 16 at -3.2 + 6.4 = 3.2.
		float x = -3.2f + 0.4f * i;
		// Only gadget 0 starts in view, at y = 1. The first fact expects G1 to come down from 101
		// to 1 once gadget 0 is used. The icon starts at y = -1000 under Menu_Plane, so Menu_Plane
		// must already exist when this runs.
		return new GadgetType1
		{
			Gadget = Box("G" + i, null, x, i == 0 ? 1 : 101, 10).transform,
			ScaleCameraPlane = Box("S" + i, null, x, 1, 7, "Scale").transform,
			Event_Gadget = Box("E" + i, null, x, -1, 10).transform,
			Gadget_After_Event = Scene.Obj("A" + i, null, x, 99, 10).transform,
			Menu_Gadget = Box("M" + i, menu.Menu_Plane, 0, -1000, 12).transform,
			ShowGadet = Scene.Add<Animation>("V" + i, move.transform).transform,
		};
	}

	/// <summary>
	/// The order matters. The camera mover is made first because the list and the menu point back
	/// at it, and menu.Menu_Plane is set before list.Gadget because Gadget() parents each icon
	/// under it.
	/// </summary>
	static void Build()
	{
		// A perspective camera with a 60-degree field of view at the origin; the facts compare its
		// position and rotation with the zoom planes and gadgets.
		move = Scene.Camera(60).gameObject.AddComponent<Camera_Move_Prison>();
		Transform cam = move.transform;
		list = Scene.Add<GadgetsList_Prison>("Gadgets");
		menu = Scene.Add<Pleyer_Menu_Prison>("!!initGUI");
		// Both the camera mover and the list get the same menu, and the lines that follow close
		// the loop, so each of the three components can reach the other two.
		move.Menu = list.Menu = menu;
		menu.Cam = list.CameraMove = move;
		menu.GList = list;
		move.ScalePivot = Scene.Obj("Pivot").transform;
		move.ElsePivot = Scene.Obj("ElsePivot").transform;
		move.Tmp = Scene.Obj("Tmp");
		// A plane 10 wide and 1 high below the view centre; the first fact taps it to zoom back
		// out.
		menu.Menu_Plane = Scene.Box("Menu_Plane", cam, 0, -2, 12, 10, 1).transform;
		menu.PauseButton = Box("PauseButton", cam, 3, 2.5f, 8);
		// The back button starts inactive; the first fact expects it to become active while zoomed
		// in and the hint button to be hidden.
		menu.BackButton = Off(Box("BackButton", cam, -3, 2.5f, 8)).transform;
		menu.HintButton = Box("HintButton", cam, 3, -2.5f, 8);
		menu.PauseObject = Off(Scene.Obj("Pause", cam));
		Box("RestartButton", menu.PauseObject.transform, 0, 0, 5);
		// One inactive object serves as both PauseActiveButton and ActiveButton.
		menu.PauseActiveButton = menu.ActiveButton = Off(Scene.Obj("Active"));
		// Of the 23 arrows, only arrow 5 is a tappable box with the CameraChangePosition tag; the
		// rest are plain objects whose active state the arrow fact checks.
		menu.ArrOfArrows = Many(23, i => i == 5 ? Box("Arrow5", null, 1.5f, 3, 10, "CameraChangePosition") : Scene.Obj("Arrow" + i));
		// Arrow i's target is (i - 12, 0, 0). That puts arrow 5's target at (-7, 0, 0), where the
		// arrow fact expects the camera, and arrow 12's at the origin.
		menu.ArrPointofChangaPosition = Many(23, i => new Vector3(i - 12, 0, 0));
		// The eight password letters; the password fact compares their renderers' shared materials
		// with ArrMaterial entries.
		menu.PasswordTexts = Many(8, i => Scene.Add<MeshRenderer>("Letter" + i).gameObject.AddComponent<TextMesh>());
		// Three materials with no shader; the facts only compare them by identity with
		// Assert.Same.
		menu.ArrMaterial = Many(3, i => new Material((Shader)null));
		menu.stringToEdit = "";
		menu.Map = Off(Scene.Obj("Map", cam));
		Box("GoThereButton", menu.Map.transform, 0, 0, 5);
		// MapGadgets and MapEvents share the same 17 inactive marks.
		menu.MapGadgets = menu.MapEvents = Many(17, i => Off(Scene.Obj("MapMark" + i)));
		// MapCodeBar and MapPassword likewise share one inactive object.
		menu.MapCodeBar = menu.MapPassword = Off(Scene.Obj("MapMark"));
		// Spot i sits at (i, 50). The map fact expects MapArrow at spot 5 after the camera moves
		// to arrow 5's point.
		menu.MapPlayerPositions = Many(23, i => Scene.Obj("MapSpot" + i, null, i, 50));
		menu.MapArrow = Scene.Obj("MapArrow");
		menu.MapNeedToFind = Off(Scene.Obj("NeedToFind")).AddComponent<TextMesh>();

		// Gadgets 0 to 16; the facts treat index 16 as the last one, whose use finishes the level.
		list.Gadget = Many(17, Gadget);
		// 44 switches, one per character of the saved "Switches" string, with only switch 5
		// tappable. Each switch's after-event object starts 100 up.
		list.Switches = Many(44, i => new SwitchesType1 { Switch = (i == 5 ? Box("Switch5", null, 2.5f, -3, 10, "Switch") : Scene.Obj("Switch" + i)).AddComponent<Animation>().transform,
			HasEvent = true, SwitchEvent = Scene.Obj("SwitchEvent" + i).transform, SwitchAfterEvent = Scene.Obj("SwitchAfter" + i, null, 0, 100).transform });
		// One AudioSource serves all three sound fields.
		list.TakeGadgetAudio = list.CodeDoorAudio = list.PillowCutAudio = list.gameObject.AddComponent<AudioSource>();
		list.TakeGadgetParticle = list.gameObject.AddComponent<ParticleSystem>();
		list.GadgetName = Scene.Add<TextMesh>("GadgetName");
		list.PauseButton = menu.PauseButton.transform;
		// The rotation that the last-gadget fact expects the camera to reach, within one degree.
		list.EndAngle = new Vector3(0, 90, 0);
		(list.DoorAnimation = Scene.Add<Animation>("Door")).clip = new AnimationClip { length = 10 };
		(list.CodeDoorAnimation = Scene.Add<Animation>("CodeDoor")).clip = new AnimationClip { length = 10 };
		// Five code bars at x = -1, -0.5, 0, 0.5 and 1; each gets a TextMesh reading "0", and that
		// text is what the code fact reads back.
		list.CodeBars = Many(5, i => Box("Bar" + i, null, -1 + 0.5f * i, -3.5f, 10, "CodeBars").transform);
		list.CodeBarText = list.CodeBars.Select(b => b.gameObject.AddComponent<TextMesh>()).ToArray();
		foreach (TextMesh t in list.CodeBarText)
			t.text = "0";
		list.MonitorPasswording = Box("MonitorInsertCode", null, 0, 3, 10);
		list.MonitorWithExitCode = Off(Scene.Obj("ExitCode"));
		list.CodingExitPlane = Scene.Obj("ExitPlane", null, 0, 100, 10).transform;
		list.ScalePlanesPilows = Scene.Obj("PillowPlanes");
		// Registered as a prefab; the pillow fact expects a "CutPillow(Clone)" child under the
		// pillow after the cut.
		list.PilowPrefab = Host.Prefab(Scene.Obj("CutPillow")).transform;
		// The pillow is a tagged drop target with a renderer that the pillow fact expects to be
		// disabled after gadget 10 is dropped on it.
		Box("Pillow", Scene.Obj("Bed").transform, -2, 3, 10, "Pillow").AddComponent<MeshRenderer>();
		list.CongratulationScreen = Off(Scene.Obj("Congratulation"));
		Scene.Add<Hints>("Hints");
		// Starts far below the view. The first fact expects y = 0 on a fresh start and -5000 after
		// a reload.
		Scene.Obj("Panel-PrisonIntro", null, 0, -5000);
	}

	/// <summary>The prison on a fresh start, or with a saved gadget (and whether it was used).</summary>
	static void Start(int gadget = -1, int used = 0)
	{
		Host.Reset();
		// The saved keys are written after Host.Reset and before the load, so the level finds them
		// when it starts.
		if (gadget >= 0)
		{
			PlayerPrefs.SetInt("Gadget_number", gadget);
			PlayerPrefs.SetInt("Used", used);
			PlayerPrefs.SetInt("FirstTaken", 1);
		}
		// The main menu's scene names are registered too, so a finished second visit has "main" to
		// go to.
		Host.Scenes(MainMenuScene.Names);
		Host.OnScene("Prison", Build);
		Host.Load("Prison");
		// One frame lets the newly loaded scene start up before the fact looks at it.
		Host.Frame();
	}

	static void Tap(string name, string message = "OnTap")
	{
		// Delivers message (OnTap by default, OnTapMain for TapMain) to the menu with the named
		// object as the tap target, then runs a frame so the result shows.
		Host.Tap(menu.gameObject, GameObject.Find(name), message);
		Host.Frame();
	}

	static void TapMain(string name) { Tap(name, "OnTapMain"); }

	static void Drag(string icon, string target)
	{
		// Drags from the icon's screen point to the target's. Unlike Tap, it runs no frame
		// afterwards.
		Host.Drag(menu.gameObject, Host.ScreenPoint(GameObject.Find(icon)), Host.ScreenPoint(GameObject.Find(target)));
	}

	/// <summary>Types into the OnGUI text field: the field the script passes is set, and a frame runs.</summary>
	static void Type(string text)
	{
		// Sets the field that the menu's text box edits, and the frame lets the menu react to the
		// new text.
		menu.stringToEdit = text;
		Host.Frame();
	}

	[Fact]
	public void TheFirstGadgetIsUsedAndTheChainComesBackAfterARestart()
	{
		Start();
		Assert.Equal(0, GameObject.Find("Panel-PrisonIntro").transform.localPosition.y);
		TapMain("S0");
		Host.Run(1.5f);
		// After 1.5 s, the camera has reached the tapped zoom plane S0.
		Assert.Equal(GameObject.Find("S0").transform.position, move.transform.position);
		Assert.True(menu.Scaling && menu.BackButton.gameObject.activeSelf && !menu.HintButton.activeSelf);
		TapMain("G0");
		Assert.Equal("G0", list.GadgetName.text);
		TapMain("Menu_Plane");
		Host.Run(1.5f);
		Assert.Equal(Vector3.zero, move.transform.position);
		Assert.True(!menu.Scaling && menu.HintButton.activeSelf);
		// Dropping gadget 0's icon on its event uses the gadget and brings gadget 1 into view at y
		// = 1.
		Drag("M0", "E0");
		Assert.Equal(1, PlayerPrefs.GetInt("Used"));
		Assert.Equal(1, GameObject.Find("G1").transform.position.y, 3);
		TapMain("Switch5");
		// 44 characters, with a "1" only at index 5 for the tapped switch.
		Assert.Equal("000001".PadRight(44, '0'), PlayerPrefs.GetString("Switches"));

		// A reload runs Build again on fresh objects. The intro panel stays hidden, gadget 1 stays
		// in view, E0 is gone, and switch 5 is still on.
		Host.Load("Prison");
		Host.Frame();
		Assert.Equal(-5000, GameObject.Find("Panel-PrisonIntro").transform.localPosition.y);
		Assert.Equal(1, GameObject.Find("G1").transform.position.y, 3);
		Assert.Null(GameObject.Find("E0"));
		Assert.True(list.Switches[5].SwitchOnOF);
	}

	[Fact]
	public void TheLastGadgetTurnsTheCameraToTheDoorAndShowsTheCongratulationScreen()
	{
		// Start(16) saves the last gadget as the current one. The fact expects a pause on the
		// drop, then after 6 s the camera turned to EndAngle, the door playing, the congratulation
		// screen shown and the gadget key removed.
		Start(16);
		Drag("M16", "E16");
		Assert.True(menu.SetPause);
		Host.Run(6);
		Assert.True(Quaternion.Angle(Quaternion.Euler(0, 90, 0), move.transform.rotation) < 1);
		Assert.True(list.DoorAnimation.isPlaying);
		Assert.True(list.CongratulationScreen.activeSelf);
		Assert.False(PlayerPrefs.HasKey("Gadget_number"));
		Assert.Equal(1, PlayerPrefs.GetInt("WasInPrison"));
	}

	[Fact]
	public void ARestartRestoresTheSwitchesOwnEventObjects()
	{
		Start();
		// Gives switch 5 an on-clip one second long before it is tapped on and off again.
		list.Switches[5].SwitchOnAnim = new AnimationClip { length = 1 };
		TapMain("Switch5");
		TapMain("Switch5");
		Host.Load("Prison");
		Host.Frame();
		// After the reload, switch 5's event and after-event objects have swapped heights (100 and
		// 0), while switch 0 keeps the heights Build gave it.
		Assert.Equal(new[] { 100f, 0, 0, 100 }, new[] { "SwitchEvent5", "SwitchAfter5", "SwitchEvent0", "SwitchAfter0" }.Select(n => GameObject.Find(n).transform.position.y));
	}

	[Fact]
	public void ASecondFinishGoesBackToTheMainMenu()
	{
		// Saves the last gadget as already used; this start alone sets WasInPrison, and after a
		// reload and 7 s the main menu is loaded.
		Start(16, 1);
		Assert.Equal(1, PlayerPrefs.GetInt("WasInPrison"));
		Host.Load("Prison");
		Host.Frame();
		Host.Run(7);
		Assert.Equal("main", Application.loadedLevelName);
	}

	[Fact]
	public void CodeBarsAndThePasswordOpenTheWayAndStayOpenAfterARestart()
	{
		Start(13);
		int[] code = { 5, 7, 2, 9, 1 };
		// Tapping bar b code[b] times: 5, 7, 2, 9 and 1 taps give the bar texts "57291".
		for (int bar = 0; bar < 5; bar++)
			for (int n = 0; n < code[bar]; n++)
				TapMain("Bar" + bar);
		Assert.Equal("57291", string.Concat(list.CodeBarText.Select(t => t.text)));
		Assert.True(menu.CodeBarsOpen && list.CodeDoorAnimation.isPlaying);

		TapMain("MonitorInsertCode");
		// After "ex", letter 0 has material 2 and letter 1 has material 0. After "se", letter 0
		// has material 1. The full "escape3d" breaks the password and removes the monitor.
		Type("ex");
		Assert.Same(menu.ArrMaterial[2], menu.PasswordTexts[0].renderer.sharedMaterial);
		Assert.Same(menu.ArrMaterial[0], menu.PasswordTexts[1].renderer.sharedMaterial);
		Type("se");
		Assert.Same(menu.ArrMaterial[1], menu.PasswordTexts[0].renderer.sharedMaterial);
		Type("escape3d");
		Assert.True(menu.PassworBrocken && list.MonitorWithExitCode.activeSelf);
		Assert.Null(GameObject.Find("MonitorInsertCode"));

		// After a reload, the bars still read "57291" and both the code and the password stay
		// solved.
		Host.Load("Prison");
		Host.Frame();
		Assert.Equal("57291", string.Concat(list.CodeBarText.Select(t => t.text)));
		Assert.True(menu.CodeBarsOpen && menu.PassworBrocken && list.MonitorWithExitCode.activeSelf);
	}

	[Fact]
	public void AnArrowMovesTheCameraAndTheMapHintTakesItToWhatIsToFindNext()
	{
		Start();
		TapMain("Arrow5");
		Host.Run(2);
		// ArrPointofChangaPosition[5] is (5 - 12, 0, 0) = (-7, 0, 0); the scale pivot follows the
		// camera there, and arrow 12 replaces arrow 5 as the active arrow.
		Assert.Equal(new Vector3(-7, 0, 0), move.transform.position);
		Assert.Equal(move.transform.position, move.ScalePivot.position);
		Assert.True(menu.ArrOfArrows[12].activeSelf && !menu.ArrOfArrows[5].activeSelf);

		Tap("HintButton");
		Host.Run(0.2f);
		Assert.True(menu.Map.activeSelf);
		// On a fresh start the next thing to find is gadget 0, and the map arrow sits on the spot
		// of the camera's current position, index 5.
		Assert.Equal("Need to find : magnet", menu.MapNeedToFind.text);
		Assert.Equal(menu.MapPlayerPositions[5].transform.position, menu.MapArrow.transform.position);
		Tap("GoThereButton");
		Host.Run(0.5f);
		Assert.False(menu.Map.activeSelf || menu.SetPause);
		// GoThere closes the map and the pause, returns the camera to the origin facing G0, and
		// copies the camera rotation into Tmp.
		Assert.Equal(Vector3.zero, move.transform.position);
		Assert.True((move.transform.forward - GameObject.Find("G0").transform.position.normalized).magnitude < 1e-4f);
		Assert.Equal(move.transform.rotation, move.Tmp.transform.rotation);
		Assert.True(menu.ArrOfArrows[5].activeSelf && !menu.ArrOfArrows[12].activeSelf);
	}

	[Fact]
	public void GadgetTenCutsAPillowAndComesBack()
	{
		Start(10);
		// The icon's start position; the fact expects the icon back there after the drop.
		Vector3 home = GameObject.Find("M10").transform.position;
		Drag("M10", "Pillow");
		GameObject pillow = GameObject.Find("Pillow");
		Assert.False(pillow.renderer.enabled);
		Assert.Equal("CutPillow(Clone)", pillow.transform.GetChild(0).name);
		Assert.Equal(home, GameObject.Find("M10").transform.position);
		Assert.True(list.ScalePlanesPilows.activeSelf);
	}

	[Fact]
	public void ACodeTaggedEventObjectStaysWhereItIsWhenItsGadgetIsUsed()
	{
		Start(2);
		// Retags gadget 2's event as "Code" before the drop. The fact then expects E2 to stay at y
		// = -1 and A2 to come down from 99 to E2's height.
		GameObject.Find("E2").tag = "Code";
		Drag("M2", "E2");
		Assert.Equal(1, PlayerPrefs.GetInt("Used"));
		Assert.Equal(-1, GameObject.Find("E2").transform.position.y, 3);
		Assert.Equal(-1, GameObject.Find("A2").transform.position.y, 3);
	}

	[Fact]
	public void RestartFromThePauseMenuClearsTheSavedKeys()
	{
		Start(2, 1);
		// These keys are set after the load, so only the restart can be what removes them.
		PlayerPrefs.SetString("Switches", "1");
		PlayerPrefs.SetInt("CodeBarsOk", 1);
		PlayerPrefs.SetInt("PasswordBrocken", 1);
		Tap("PauseButton");
		// Opening the pause menu counts one interstitial on the SDK instance.
		Assert.Equal(1, SochoSdk.Instance.InterstitialsShown);
		Tap("RestartButton");
		Host.Frame();
		Assert.DoesNotContain(new[] { "Switches", "Gadget_number", "CodeBarsOk", "PasswordBrocken" }, PlayerPrefs.HasKey);
		// After the restart, gadget 1's event is still at its built height and switch 0 is off.
		Assert.Equal(-1, GameObject.Find("E1").transform.position.y, 3);
		Assert.False(list.Switches[0].SwitchOnOF);
	}
}
