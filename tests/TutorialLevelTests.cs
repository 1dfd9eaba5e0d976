/*
 * Builds a tutorial scene in code and drives it with taps, drags and elapsed time to check the
 * card-then-code sequence. Build wires the menu, gadget list and camera mover to each other and to
 * plain boxes, and Scene.Start runs it. The static menu and move fields that Build sets are read
 * by Gadget and by the Tap and Drag helpers, so Build must assign them before it makes any gadget.
 * Each test starts the scene, walks part of the sequence, then asserts positions, active flags and
 * saved prefs.
 */
using UnityEngine;
using Xunit;

/// <summary>The tutorial level (PMenuTutorial, GadgetsListTutorial, Camera_MoveTutorial) on a scene built here.</summary>
public class TutorialLevelTests
{
	/// <summary>
	/// Shared by Build, Gadget, the helpers and the asserts; each test replaces them when it runs
	/// Build again.
	/// </summary>
	static PMenuTutorial menu;
	static Camera_MoveTutorial move;

	static GameObject Box(string name, Transform parent, float x, float y, float z, string tag = "Untagged") { return Scene.Box(name, parent, x, y, z, 0.6f, 0.6f, tag); }

	static GameObject Off(GameObject go) { go.SetActive(false); return go; }

	/// <summary>Gadget i: the object (hidden 100 up after the first), its zoom plane in front, its icon, event and after-event.</summary>
	static GadgetTypeTutorial Gadget(int i, string name, float x, float y, Transform eventObject)
	{
		// Gadget 0 sits at its own y, but gadget 1 starts 100 higher (the Code box at y 101), so
		// it is out of reach until the card event moves it down. Icons start at y -1000 under the
		// menu plane.
		return new GadgetTypeTutorial
		{
			Gadget = Box(name, null, x, y + 100 * i, 10, i == 1 ? "Code" : "Untagged").transform,
			ScaleCameraPlane = Scene.Box(name + "Zoom", null, x, y + 2 * i, 7, 1, 1, "Scale").transform,
			Menu_Gadget = Box(name + "Icon", menu.Menu_Plane, 0, -1000, 12).transform,
			Event_Gadget = eventObject,
			ShowGadet = Scene.Add<Animation>(name + "Show", move.transform).transform,
			Gadget_After_Event = Scene.Obj(name + "After", null, x, y + 100, 10).transform,
		};
	}

	static void Build()
	{
		// Build assigns menu and move before the Gadget calls below, because Gadget reads both.
		move = Scene.Camera(60).gameObject.AddComponent<Camera_MoveTutorial>();
		GadgetsListTutorial list = Scene.Add<GadgetsListTutorial>("Gadgets");
		menu = Scene.Add<PMenuTutorial>("_GUI");
		move.Menu = list.Menu = menu;
		menu.Cam = move;
		menu.GList = list;
		menu.Menu_Plane = Scene.Box("Menu_Plane", move.transform, 0, -2, 12, 10, 1).transform;
		menu.PauseButton = Box("PauseButton", move.transform, 3, 2.5f, 8);
		menu.BackButton = Off(Box("BackButton", move.transform, -3, 2.5f, 8)).transform;
		// The same inactive object serves as both active-button markers.
		menu.PauseActiveButton = menu.ActiveButton = Off(Scene.Obj("Active"));
		menu.TutorialText = Scene.Add<TextMesh>("TutorialText");
		menu.TutorialArrow = Scene.Add<Animation>("TutorialArrow").transform;
		menu.AccessCardObj = Scene.Obj("CardMark").transform;
		menu.CardReaderObj = Scene.Obj("ReaderMark").transform;
		menu.CardReader = Scene.Add<Animation>("ReaderLights").transform;
		list.Gadget = new[] { Gadget(0, "AccessCard", -2, 1, Box("CardReader", null, 2, -1, 10).transform),
			Gadget(1, "Code", 0, 1, Scene.Obj("Lock", null, 0, 0, 10, "Code").transform) };
		list.Gadget[0].Gadget_Name = "Access card";
		// The code gadget's zoom plane starts inactive; GameObject.Find cannot return it until the
		// card reaches the reader.
		list.Gadget[1].ScaleCameraPlane.gameObject.SetActive(false);
		list.CodePlane = Scene.Obj("CodePlane", move.transform, 0, 1000, 5).transform;
		list.CodeText = new TextMesh[3];
		for (int i = 0; i < 3; i++)
			(list.CodeText[i] = Box("CodeText" + (i + 1), list.CodePlane, i - 1, 1000, 5, "Code").AddComponent<TextMesh>()).text = "0";
		list.CodeNumber = "210";
		// One AudioSource plays all three sounds.
		list.TakeGadgetAudio = list.CodeClickAudio = list.DoorAudio = list.gameObject.AddComponent<AudioSource>();
		list.GadgetName = Scene.Add<TextMesh>("GadgetName");
		list.LoadingText = Off(Scene.Obj("Loading")).transform;
		list.KeyCard_Reader_green = Scene.Obj("ReaderGreen").transform;
		list.PauseButton = menu.PauseButton.transform;
		list.EndCameraPosition = new Vector3(0, 0, 2);
		list.DoorAnimation = Scene.Add<Animation>("Door");
	}

	/// <summary>
	/// Sends the message through the menu, then runs one frame so its effects are visible to the
	/// next step.
	/// </summary>
	static void Tap(string name, string message = "OnTap")
	{
		Host.Tap(menu.gameObject, GameObject.Find(name), message);
		Host.Frame();
	}

	static void Drag(string icon, string target)
	{
		Host.Drag(menu.gameObject, Host.ScreenPoint(GameObject.Find(icon)), Host.ScreenPoint(GameObject.Find(target)));
	}

	/// <summary>Zooms on the card, takes it, and closes its view with a tap on the menu bar.</summary>
	static void TakeCard()
	{
		// The camera waits 1.5 s each time to finish its move before the next tap.
		Scene.Start(new[] { "Tutorial", "Level_01" }, Build);
		Tap("AccessCardZoom", "OnTapMain");
		Host.Run(1.5f);
		Tap("AccessCard", "OnTapMain");
		Tap("Menu_Plane", "OnTapMain");
		Host.Run(1.5f);
	}

	static void EnterCode()
	{
		Tap("Code", "OnTapMain");
		// Starting from "0", two taps on the first digit and one on the second give "210", the
		// CodeNumber that Build sets.
		foreach (string digit in new[] { "CodeText1", "CodeText1", "CodeText2" })
			Tap(digit);
	}

	[Fact]
	public void TheCardOnTheReaderAndTheCodeEndTheTutorial()
	{
		TakeCard();
		Assert.Equal("Access card", menu.GList.GadgetName.text);
		Assert.Equal(Vector3.zero, move.transform.position);
		Assert.False(menu.Scaling || menu.BackButton.gameObject.activeSelf);

		Drag("AccessCardIcon", "CardReader");
		// The reader moves from y -1 to 99, and the Code box comes down from 101 to 1, where a tap
		// can reach it.
		Assert.Equal(99, GameObject.Find("CardReader").transform.position.y);
		Assert.Equal(1, GameObject.Find("Code").transform.position.y);
		Assert.True(GameObject.Find("CodeZoom") != null && !menu.TutorialArrow.gameObject.activeSelf);

		EnterCode();
		// Solving the tutorial saves level 2 and pauses. The reader light goes within 0.5 s, and
		// the next scene loads about 4 s later.
		Assert.Equal(2, PlayerPrefs.GetInt("Level"));
		Assert.True(menu.SetPause);
		Host.Run(0.5f);
		Assert.Null(GameObject.Find("ReaderGreen"));
		Host.Run(3.5f);
		Assert.Equal("Level_01", Application.loadedLevelName);
	}

	[Fact]
	public void ADropOffTheReaderSendsTheCardBackAndTheEndKeepsAHigherLevel()
	{
		TakeCard();
		Vector3 home = GameObject.Find("AccessCardIcon").transform.position;
		Drag("AccessCardIcon", "PauseButton");
		// The drops on the pause button and on an empty screen point both fail, so the icon
		// returns home, the reader stays at y -1 and the code zoom stays hidden.
		Host.Drag(menu.gameObject, Host.ScreenPoint(GameObject.Find("AccessCardIcon")), new Vector2(5, 700));
		Assert.Equal(home, GameObject.Find("AccessCardIcon").transform.position);
		Assert.Equal(-1, GameObject.Find("CardReader").transform.position.y);
		Assert.Null(GameObject.Find("CodeZoom"));

		PlayerPrefs.SetInt("Level", 5);
		Drag("AccessCardIcon", "CardReader");
		Tap("Code", "OnTapMain");
		// Ten taps bring a digit back to "0", so digits wrap after 9.
		for (int i = 0; i < 10; i++)
			Tap("CodeText3");
		Assert.Equal("0", menu.GList.CodeText[2].text);
		EnterCode();
		// A saved level of 5 is higher than 2, so the end of the tutorial keeps it.
		Assert.Equal(5, PlayerPrefs.GetInt("Level"));
	}

	[Fact]
	public void TheZoomWaitsForMovingCameraAndTheBackButtonReturns()
	{
		Scene.Start(new[] { "Tutorial" }, Build);
		// With MovingCamera false, the tap on the zoom plane leaves the camera where it is. The
		// zoom only happens after the flag is set back.
		move.MovingCamera = false;
		Tap("AccessCardZoom", "OnTapMain");
		Host.Run(1);
		Assert.Equal(Vector3.zero, move.transform.position);
		Assert.False(menu.Scaling);
		move.MovingCamera = true;
		Host.Run(1.5f);
		Assert.Equal(GameObject.Find("AccessCardZoom").transform.position, move.transform.position);
		Assert.True(menu.Scaling && menu.BackButton.gameObject.activeSelf);
		Tap("BackButton");
		Host.Run(1.5f);
		Assert.Equal(Vector3.zero, move.transform.position);
		Assert.False(menu.Scaling);
	}
}
