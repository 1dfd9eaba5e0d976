/*
 * Builds a playable mansion level in code and plays it by touch. Level resets the host, registers
 * Build for the scene and loads it; Build links Pleyer_Menu, GadgetsList and Camera_Move to one
 * another and to the GUI objects, and lays the gadgets, event objects and zoom planes out on the
 * Spot grid. TouchAt replays a single tap, and Take, Drop and Use build on it. M, G, Cam and Gui
 * are overwritten by every Build, so after a restart they refer to the new scene's objects.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// A mansion or horror level (Pleyer_Menu, GadgetsList, Camera_Move, Hints) on a scene built
/// here, touched as FingerGestures reports it: the finger events and OnTap pick through the GUI
/// camera, OnTapMain through the main camera.
/// </summary>
public class MansionLevelTests
{
	static Pleyer_Menu M;
	static GadgetsList G;
	static Camera_Move Cam;
	static Camera Gui;

	// Gadget i lies at spot i and is used on its event object at spot i + 1. Each spot is behind a
	// "Scale" plane 2 units before the wall: "Desk" (the first gadget's), then "Plane<i>" (gadget i's).
	static readonly Vector2[] Spot = { new Vector2(-3, 0), new Vector2(0, 0), new Vector2(3, 0), new Vector2(0, -3) };

	static GameObject Box(string name, Vector2 at, float dy, float z = 10, float size = 0.5f, string tag = "Untagged")
	{
		// Objects at dy about 100 wait above the view; the tests expect the game to lower them by
		// 100 (the Card from 100.5 to 0.5, After0 from 99.5 to -0.5).
		return Scene.Box(name, null, at.x, at.y + dy, z, size, size, tag);
	}

	// A GUI object, in pixels from the screen's centre; a box of size w when w > 0.
	static GameObject Ui(string name, Transform parent, float x = 0, float y = 0, float w = 0, string tag = "Untagged", bool on = true)
	{
		GameObject go = w > 0 ? Scene.Box(name, parent, 0, 0, 0, w, w, tag) : Scene.Obj(name, parent, tag: tag);
		go.transform.localPosition = new Vector3(x, y, 0);
		go.SetActive(on);
		return go;
	}

	static void Build(string[] gadgets)
	{
		// Field of view 60 at the origin, as the arrow arithmetic in the hint test assumes (tan
		// 30); ElsePivot is the other view the Arrow swaps to.
		Cam = Scene.Camera(60).gameObject.AddComponent<Camera_Move>();
		Cam.ElsePivot = Scene.Obj("ElseView", null, 0, 0, -5).transform;
		Cam.ElsePivot.rotation = Quaternion.Euler(0, 10, 0);
		Scene.Box("Wall", null, 0, 0, 12, 40, 40);
		Box("Arrow", new Vector2(0, 3), 0, tag: "CameraChangePosition");
		// The GUI camera and root sit 5000 units along x, away from the level; size 384 makes one
		// unit one pixel of the 768-pixel screen height, so Ui's x and y are pixels from the
		// centre.
		Gui = Scene.Obj("GUI Camera", null, 5000, 0, 0).AddComponent<Camera>();
		Gui.orthographic = true;
		Gui.orthographicSize = 384;
		Transform ui = Scene.Obj("GUI", null, 5000, 0, 10).transform;
		GameObject root = Scene.Obj("_GUI");
		M = root.AddComponent<Pleyer_Menu>();
		G = root.AddComponent<GadgetsList>();
		M.Cam = G.CameraMove = Cam;
		M.GList = G;
		G.Menu = Cam.Menu = M;
		M.PauseButton = Ui("PauseButton", ui, -460, 330, 80);
		G.PauseButton = M.PauseButton.transform;
		M.HintButton = Ui("HintButton", ui, 460, 330, 80);
		M.BackButton = Ui("BackButton", ui, -460, 230, 80, on: false).transform;
		M.Menu_Plane = Ui("Menu_Plane", ui, -300, -330, 100).transform;
		M.PauseObject = Ui("PauseMenu", ui);
		string[] pause = { "ResumeButton", "PauseToMainMenuButton", "RestartButton", "SoundOffButton" };
		// Four pause buttons in a row, 200 pixels apart and tagged PauseButtons, inside PauseMenu,
		// which is then hidden.
		for (int i = 0; i < 4; i++) Ui(pause[i], M.PauseObject.transform, -300 + 200 * i, -200, 80, "PauseButtons");
		M.SoundText = Ui("SoundText", M.PauseObject.transform).AddComponent<TextMesh>();
		M.PauseObject.SetActive(false);
		M.PauseActiveButton = Ui("PauseActive", ui, on: false);
		M.ActiveButton = Ui("Active", ui, on: false);
		M.HA = Ui("HA", ui);
		M.HintArrow = Ui("HintArrow", ui, on: false);
		G.GadgetName = Ui("GadgetName", ui, on: false).AddComponent<TextMesh>();
		G.LoadingText = Ui("Loading", ui, on: false).transform;
		// One AudioSource serves the take, code-click and door sounds.
		G.TakeGadgetAudio = G.CodeClickAudio = G.DoorAudio = root.AddComponent<AudioSource>();
		G.TakeGadgetParticle = root.AddComponent<ParticleSystem>();
		G.DoorAnimation = root.AddComponent<Animation>();
		// The code digits start at "0" and each touch raises one by one, so the code test's 4
		// touches on the first and 7 on the third make 407.
		G.CodeNumber = "407";
		G.CodePlane = Ui("CodePlane", ui, 0, 1000).transform;
		G.CodeText = new[] { -100, 0, 100 }.Select((x, i) => Ui("CodeText" + (i + 1), G.CodePlane, x, -200, 80, "Code").AddComponent<TextMesh>()).ToArray();
		foreach (TextMesh t in G.CodeText) t.text = "0";
		G.HasHitanium = G.HasTitaniumActive = true;
		G.TitaniumCode = new[] { "314" };
		G.TitaniumMenu = Ui("TitaniumMenu", ui);
		string[] keys = { "1", "2", "3", "4", "C", "Off", "Level1", "Level2", "Level3", "Level4", "Level5" };
		// Eleven keys 80 pixels apart from x -440; digits, C and Off are tagged Numbers, the
		// Level1 to Level5 jump keys are not.
		for (int i = 0; i < keys.Length; i++) Ui(keys[i], G.TitaniumMenu.transform, -440 + 80 * i, 300, 70, keys[i].StartsWith("Level") ? "Untagged" : "Numbers");
		G.TitaniumMenu.SetActive(false);
		G.TitaniumLoad = Ui("TitaniumLoad", ui, on: false);
		G.TitaniumActive = Ui("TitaniumActive", ui, on: false);
		G.Titaniumtext = Ui("Titaniumtext", ui).AddComponent<TextMesh>();
		G.FirstGadgetPlane = Box("Desk", Spot[0], 0, 8, 2, "Scale").transform;
		// Gadget 0 starts in view, 0.5 above spot 0; each later one waits 100 higher until the
		// previous gadget's event shows it. Event i sits 0.5 below spot i + 1 and its after-event
		// object 100 above that.
		G.Gadget = gadgets.Select((n, i) => new GadgetType {
			Gadget = Box(n, Spot[i], i == 0 ? 0.5f : 100.5f, tag: n == "Code" ? "Code" : "Untagged").transform,
			Menu_Gadget = Ui("Menu" + n, ui, 0, 1000, 80).transform,
			Event_Gadget = Box("Event" + i, Spot[i + 1], -0.5f).transform,
			Gadget_After_Event = Box("After" + i, Spot[i + 1], 99.5f).transform,
			ScaleCameraPlane = Box("Plane" + i, Spot[i + 1], 0, 8, 2, "Scale").transform,
			ShowGadet = Scene.Obj("Show" + i, null, 0, 100).AddComponent<Animation>().transform }).ToArray();
		// One drawer switch, 0.8 right of spot 0, with an event; DrawerOpen starts 100 up and the
		// switch test expects it at 0 while the drawer is on.
		G.Switches = new[] { new SwitchesType {
			Switch = Box("Drawer", Spot[0] + new Vector2(0.8f, 0), -0.5f, tag: "Switch").transform,
			SwitchOnAnim = new AnimationClip(), SwitchOffAnim = new AnimationClip(), HasEvent = true,
			SwitchEvent = Scene.Obj("DrawerShut").transform, SwitchAfterEvent = Scene.Obj("DrawerOpen", null, 0, 100).transform } };
		G.Switches[0].Switch.gameObject.AddComponent<Animation>();
		// The level gets its own Hints object; the hint test expects it to write "h" and play a
		// video.
		Scene.Obj("Hints").AddComponent<Hints>();
	}

	static void Level(string scene, params string[] gadgets)
	{
		Host.Reset();
		// Level_A15 is added to the menu's scene list so it can be loaded; Build runs only for the
		// scene under test.
		Host.Scenes(MainMenuScene.Names.Concat(new[] { "Level_A15" }).ToArray());
		Host.OnScene(scene, () => Build(gadgets));
		Host.Load(scene);
		Host.Frame();
	}

	static void TouchAt(Vector2 p)
	{
		// Each touch sends all four events at the same point, through both cameras, and then runs
		// one frame.
		Host.FingerDown(M.gameObject, p, 0, Gui);
		Host.FingerUp(M.gameObject, p, 0, Gui);
		Host.Tap(M.gameObject, p, "OnTap", Gui);
		Host.Tap(M.gameObject, p, "OnTapMain");
		Host.Frame();
	}

	static void Touch(string name)
	{
		GameObject go = GameObject.Find(name);
		// Objects under the GUI root are projected through the GUI camera, all others through the
		// main camera.
		TouchAt(Host.ScreenPoint(go, go.transform.root.name == "GUI" ? Gui : null));
	}

	// Zooms onto the spot, takes the gadget there (a touch shows it, a second one stores it) and lets
	// the camera come back.
	static void Take(string spot, int gadget)
	{
		Touch(spot);
		// The tests allow a zoom 1.1 seconds to finish.
		Host.Run(1.1f);
		Vector2 p = Host.ScreenPoint(G.Gadget[gadget].Gadget.gameObject);
		TouchAt(p);
		Assert.True(M.Showing);
		TouchAt(p);
		// 1.3 seconds covers the gadget's move into the menu and the camera's way back.
		Host.Run(1.3f);
	}

	static void Drop(int gadget, Vector2 to)
	{
		// Drags the gadget's menu icon, located through the GUI camera, to a point on the screen.
		Host.Drag(M.gameObject, Host.ScreenPoint(G.Gadget[gadget].Menu_Gadget.gameObject, Gui), to, 0, 4, Gui);
		Host.Frame();
	}

	static void Use(int gadget)
	{
		// Gadget 0 is taken at the Desk and gadget n at Plane n - 1, the zoom plane its previous
		// gadget's event turned on; it is then dropped on its own event object.
		Take(gadget == 0 ? "Desk" : "Plane" + (gadget - 1), gadget);
		Drop(gadget, Host.ScreenPoint(G.Gadget[gadget].Event_Gadget.gameObject));
	}

	static void Keypad()
	{
		// Level_A3 puts the TitaniumKey at the Desk; touching it after the zoom opens the keypad,
		// given 0.3 seconds.
		Level("Level_A3", "TitaniumKey", "Card");
		Touch("Desk");
		Host.Run(1.1f);
		Touch("TitaniumKey");
		Host.Run(0.3f);
	}

	[Fact]
	public void GadgetsAreTakenAndUsedUntilTheLastOneEndsTheLevel()
	{
		Level("Level_01", "Key", "Card");
		Touch("Desk");
		// The zoom starts with the touch: the back button shows and the hint button hides at once.
		Assert.True(M.Scaling && M.BackButton.gameObject.activeSelf && !M.HintButton.activeSelf);
		Host.Run(1.1f);
		Assert.Equal(G.FirstGadgetPlane.position, Cam.transform.position);
		Vector2 key = Host.ScreenPoint(GameObject.Find("Key"));
		TouchAt(key);
		Assert.True(M.Showing && G.GadgetName.gameObject.activeSelf);
		Assert.Equal("Key", G.GadgetName.text);
		TouchAt(key);
		Vector3 stored = G.Gadget[0].Menu_Gadget.position;
		// A stored gadget sits 5 units nearer the camera than Menu_Plane.
		Assert.Equal(M.Menu_Plane.position + new Vector3(0, 0, -5), stored);
		Host.Run(1.3f);
		Assert.Equal(Vector3.zero, Cam.transform.position);
		Assert.True(!M.Scaling && M.HintButton.activeSelf && !M.BackButton.gameObject.activeSelf);

		// A drop on empty screen puts the icon back where it was stored.
		Drop(0, new Vector2(512, 700));
		Assert.Equal(stored, G.Gadget[0].Menu_Gadget.position);
		// Dropping on Event0 lowers the Card to 0.5 and After0 to -0.5 and turns Plane0 on for the
		// next zoom.
		Drop(0, Host.ScreenPoint(GameObject.Find("Event0")));
		Assert.Equal(0.5f, G.Gadget[1].Gadget.position.y, 3);
		Assert.Equal(-0.5f, G.Gadget[0].Gadget_After_Event.position.y, 3);
		Assert.True(G.Gadget[0].ScaleCameraPlane.gameObject.activeSelf);

		Use(1);
		// Using the last gadget saves Level 3, and Level_02 loads within 4.1 seconds.
		Assert.Equal(3, PlayerPrefs.GetInt("Level"));
		Host.Run(4.1f);
		Assert.Equal("Level_02", Application.loadedLevelName);
	}

	[Fact]
	public void TitaniumKeypadTakesTheRightCodeAfterAWrongOneAndC()
	{
		// "BL" set beforehand has to be gone once the keypad opens.
		PlayerPrefs.SetInt("BL", 1);
		Keypad();
		Assert.True(M.SetTitan && G.TitaniumMenu.activeSelf && !M.PauseButton.activeSelf);
		Assert.False(PlayerPrefs.HasKey("BL"));
		Touch("1");
		Touch("2");
		Assert.Equal("12", G.Titaniumtext.text);
		Touch("C");
		Assert.Equal("", G.Titaniumtext.text);
		Touch("3");
		Touch("1");
		Touch("4");
		// 314 is right: the text reads "Right !", the next gadget is lowered to 0.5, and within
		// 0.6 seconds the keypad closes while the back button stays, since the camera is still
		// zoomed in.
		Assert.Equal("Right !", G.Titaniumtext.text);
		Assert.Equal(0.5f, G.Gadget[1].Gadget.position.y, 3);
		Host.Run(0.6f);
		Assert.False(M.SetTitan || G.TitaniumMenu.activeSelf);
		Assert.True(M.BackButton.gameObject.activeSelf);
	}

	[Fact]
	public void PauseMenuTurnsSoundOffAndOnResumesRestartsAndGoesToMain()
	{
		Level("Level_01", "Key");
		Touch("PauseButton");
		Assert.True(M.SetPause && M.PauseObject.activeSelf && !M.PauseButton.activeSelf && !M.HintButton.activeSelf);
		// Pausing stops camera moves, and Resume lets them go on.
		Assert.False(Cam.MovingCamera);
		Assert.Equal("sound:on", M.SoundText.text);
		Touch("SoundOffButton");
		Assert.Equal("sound:off", M.SoundText.text);
		// The sound button flips AudioListener.volume between 0 and 1.
		Assert.Equal(0f, AudioListener.volume);
		Touch("SoundOffButton");
		Assert.Equal(1f, AudioListener.volume);
		Touch("ResumeButton");
		Assert.True(!M.SetPause && !M.PauseObject.activeSelf && M.PauseButton.activeSelf && M.HintButton.activeSelf && Cam.MovingCamera);

		Pleyer_Menu before = M;
		Touch("PauseButton");
		Touch("RestartButton");
		Host.Frame();
		// Restart reloads Level_01, so Build runs again and M is a new Pleyer_Menu.
		Assert.NotSame(before, M);
		Assert.Equal("Level_01", Application.loadedLevelName);
		Touch("PauseButton");
		Touch("PauseToMainMenuButton");
		Assert.Equal("main", Application.loadedLevelName);
	}

	[Fact]
	public void HintVideoUsesAHintAndTheArrowIsPlacedWhenTheZoomEnds()
	{
		Level("Level_01", "Key", "Card");
		Touch("HintButton");
		// With no hints saved, the hint button still plays a video and leaves "h" present at 0.
		Assert.Equal(1, CytarenSdk.Instance.VideosPlayed);
		Assert.True(PlayerPrefs.HasKey("h"));
		Assert.Equal(0, PlayerPrefs.GetInt("h"));
		Host.Run(0.5f);
		// The arrow stays hidden until the zoom ends, then shows under HA.
		Assert.False(M.HintArrow.activeSelf);
		Host.Run(0.6f);
		Assert.Equal(G.FirstGadgetPlane.position, Cam.transform.position);
		Assert.True(M.HintArrow.activeSelf && M.BackButton.gameObject.activeSelf && !Cam.hint);
		Assert.Same(M.HA.transform, M.HintArrow.transform.parent);
		// The key, 0.2 above it, seen from 2 units: viewport y (0.7 / (2 tan 30) + 1) / 2 of 768 pixels.
		Assert.Equal(0, M.HA.transform.localPosition.x, 2);
		// The 616.79 pixels from the bottom are 232.79 from the centre of the 768-pixel screen.
		Assert.Equal(232.79, M.HA.transform.localPosition.y, 2);
	}

	// ---- the rules the level rests on ----

	[Fact]
	public void ASwitchTogglesOnlyOnceItsClipHasEnded()
	{
		Level("Level_01", "Key");
		Touch("Desk");
		Host.Run(1.1f);
		SwitchesType s = G.Switches[0];
		// The first touch switches the drawer on and lowers DrawerOpen to 0; a touch while the
		// clip still plays is ignored; after 1 second the next touch switches off and DrawerOpen
		// goes back to 100.
		Touch("Drawer");
		Assert.True(s.SwitchOnOF);
		Assert.Equal(0, s.SwitchAfterEvent.position.y, 3);
		Touch("Drawer");
		Assert.True(s.SwitchOnOF);
		Host.Run(1f);
		Touch("Drawer");
		Assert.False(s.SwitchOnOF);
		Assert.Equal(100, s.SwitchAfterEvent.position.y, 3);
	}

	[Fact]
	public void TheCodeLockOpensOnItsNumberAndShowsTheNextGadget()
	{
		Level("Level_01", "Code", "Card");
		Touch("Desk");
		Host.Run(1.1f);
		Touch("Code");
		Assert.True(M.Coding && !M.PauseButton.activeSelf);
		Assert.Equal(0, G.CodePlane.localPosition.y, 3);
		// Four touches make the first digit 4, which is not enough: the lock opens only once the
		// third digit reaches 7 and the code reads 407.
		for (int i = 0; i < 4; i++) Touch("CodeText1");
		Assert.True(M.Coding);
		for (int i = 0; i < 7; i++) Touch("CodeText3");
		Assert.False(M.Coding);
		Assert.True(M.PauseButton.activeSelf);
		Assert.Equal(1000, G.CodePlane.localPosition.y, 3);
		Assert.Equal(0.5f, G.Gadget[1].Gadget.position.y, 3);
	}

	[Fact]
	public void TheLastGadgetNeverLowersLevelAndOnLevelA8GoesBackToMain()
	{
		Level("Level_01", "Key");
		// A saved 9 stays 9 after finishing Level_01, which would save 3.
		PlayerPrefs.SetInt("Level", 9);
		Use(0);
		Assert.Equal(9, PlayerPrefs.GetInt("Level"));

		Level("Level_A8", "Key");
		// Finishing Level_A8 goes back to main, sets Prison to 1 and Level to 23.
		Use(0);
		Assert.Equal("main", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("Prison"));
		Assert.Equal(23, PlayerPrefs.GetInt("Level"));
	}

	[Fact]
	public void LevelJumpsLoadTheirLevelAndSaveTheirKeys()
	{
		foreach (int n in new[] { 1, 4, 5 })
		{
			Keypad();
			Touch("Level" + n);
			Assert.True(G.TitaniumLoad.activeSelf && !G.TitaniumMenu.activeSelf && !M.PauseButton.activeSelf);
			Host.Run(1.1f);
			Assert.Equal("Level_A" + n, Application.loadedLevelName);
			// OpenedLevel is 0 for Level1 and 11 + n otherwise (15 for Level4, 16 for Level5);
			// only Level5 sets BreackLevels. Keypad calls Level, so each pass starts a fresh
			// scene.
			Assert.Equal(n == 1 ? 0 : 11 + n, PlayerPrefs.GetInt("OpenedLevel"));
			Assert.Equal(n == 5, PlayerPrefs.HasKey("BreackLevels"));
		}
	}

	[Fact]
	public void CameraChangePositionSwapsViewsAndAZoomReturnsToTheViewItLeft()
	{
		Level("Level_01", "Key");
		Transform cam = Cam.transform, other = Cam.ElsePivot;
		// The Arrow swaps the camera to ElsePivot; a zoom from there and back returns to
		// ElsePivot, not the origin, and a second Arrow returns to the origin with no rotation.
		Touch("Arrow");
		Host.Run(1.1f);
		Assert.False(Cam.FirstPos);
		Assert.Equal(other.position, cam.position);
		Assert.Equal(other.rotation, cam.rotation);
		Touch("Desk");
		Host.Run(1.1f);
		Assert.Equal(G.FirstGadgetPlane.rotation, cam.rotation);
		Touch("BackButton");
		Host.Run(1.1f);
		Assert.Equal(other.position, cam.position);
		Assert.Equal(other.rotation, cam.rotation);
		Touch("Arrow");
		Host.Run(1.1f);
		Assert.True(Cam.FirstPos);
		Assert.Equal(Vector3.zero, cam.position);
		Assert.Equal(Quaternion.identity, cam.rotation);
	}

	[Fact]
	public void PauseHoldsAZoomAndResumeGoesOnWithTheBackButton()
	{
		Level("Level_01", "Key");
		Touch("Desk");
		Host.Run(0.4f);
		Touch("PauseButton");
		// Pausing 0.4 seconds into the zoom freezes the camera; Resume brings back the back
		// button, not the hint button, and the zoom then ends on the Desk plane.
		Vector3 held = Cam.transform.position;
		Host.Run(1f);
		Assert.Equal(held, Cam.transform.position);
		Touch("ResumeButton");
		Assert.True(M.BackButton.gameObject.activeSelf && !M.HintButton.activeSelf);
		Host.Run(1f);
		Assert.Equal(G.FirstGadgetPlane.position, Cam.transform.position);
	}

	[Fact]
	public void PauseLabelFollowsTheVolumeAndMainIsBlockedOnLevelA15()
	{
		Level("Level_A15", "Key");
		// With the volume set to 0 beforehand, the label reads off, so it follows the listener
		// volume.
		AudioListener.volume = 0;
		Touch("PauseButton");
		Assert.Equal("sound:off", M.SoundText.text);
		// On Level_A15 the main-menu button loads nothing and the pause menu closes.
		Touch("PauseToMainMenuButton");
		Assert.Equal("Level_A15", Application.loadedLevelName);
		Assert.False(M.SetPause);
	}

	[Fact]
	public void AfterATakeTheHintZoomsToWhereTheGadgetIsUsedAndPointsAtTheNextOne()
	{
		Level("Level_01", "Key", "Card");
		Take("Desk", 0);
		Touch("HintButton");
		Host.Run(1.1f);
		// After the key is taken, the hint zooms to Plane0, where the key is used.
		Assert.Equal(G.Gadget[0].ScaleCameraPlane.position, Cam.transform.position);
		// The card is still hidden 100 above its spot; the arrow goes 0.2 above that spot.
		Assert.Equal(232.79, M.HA.transform.localPosition.y, 2);
	}

	[Fact]
	public void BackingOutOfAHintZoomDropsTheArrow()
	{
		Level("Level_01", "Key");
		Touch("HintButton");
		Host.Run(0.5f);
		// Backing out mid-zoom returns the camera to the origin within 1.5 seconds, clears the
		// hint flag, keeps the arrow hidden and brings back the hint button.
		Touch("BackButton");
		Host.Run(1.5f);
		Assert.Equal(Vector3.zero, Cam.transform.position);
		Assert.False(M.HintArrow.activeSelf || Cam.hint);
		Assert.True(M.HintButton.activeSelf && !M.Scaling);
	}
}
