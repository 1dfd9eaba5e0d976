// The start: does the host's part for the game's first scene, the main menu (StartGame). It builds
// that scene's objects in code, as the scene file would, runs its first frame, taps the menu as
// FingerGestures would, and prints what the menu shows and which scene loads.
using System;
using System.Linq;
using UnityEngine;

/// <summary>The main menu scene: menus, buttons with colliders, level button prefabs, highlights, camera, "Hints".</summary>
public static class MainMenuScene
{
	/// <summary>The build's scene list: the menu, the tutorial, 12 mansion and 7 horror levels, the prison, Level_A8.</summary>
	public static readonly string[] Names = new[] { "main", "Tutorial" }
		.Concat(Enumerable.Range(1, 12).Select(i => "Level_" + i.ToString("00")))
		.Concat(Enumerable.Range(1, 7).Select(i => "Level_A" + i)).Concat(new[] { "Prison", "Level_A8" }).ToArray();

	public static GameObject Obj(string name, Transform parent, float x = 0, float y = 0, float z = 10, string tag = "Untagged")
	{
		GameObject go = new GameObject(name) { tag = tag };
		go.transform.parent = parent;
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	/// <summary>A button that taps can select: a box collider of the given size.</summary>
	public static GameObject Button(string name, Transform parent, float x, float y, string tag = "MainButton", float w = 300, float h = 80)
	{
		GameObject go = Obj(name, parent, x, y, 10, tag);
		go.AddComponent<BoxCollider>().size = new Vector3(w, h, 1);
		return go;
	}

	static Transform LevelButton(string name, string tag, bool text)
	{
		GameObject go = Button(name, null, 0, 0, tag, 128, 128);
		if (text) Obj("Text", go.transform).AddComponent<TextMesh>();
		return Host.Prefab(go).transform;
	}

	static Transform Highlight(string name)
	{
		GameObject go = Obj(name, null);
		go.AddComponent<MeshRenderer>().enabled = false;
		return go.transform;
	}

	public static StartGame Build()
	{
		GameObject cam = Obj("Main Camera", null, 0, 0, 0, "MainCamera");
		Camera c = cam.AddComponent<Camera>();
		c.orthographic = true;
		c.orthographicSize = Screen.height / 2f;

		StartGame menu = Obj("_GUI", null).AddComponent<StartGame>();
		menu.MainMenu = Obj("MainMenu", null);
		Button("PlayButton", menu.MainMenu.transform, 0, 150);
		Button("SelectLevelButton", menu.MainMenu.transform, 0, 50);
		Button("Tutorial", menu.MainMenu.transform, 0, -50);
		menu.ExitButton = Button("ExitButton", menu.MainMenu.transform, 0, -150);

		menu.ThemeSelectMenu = Obj("ThemeSelectMenu", null);
		Button("MensionButton", menu.ThemeSelectMenu.transform, -300, 0);
		menu.HorrorActiveButton = Button("HorrorButton", menu.ThemeSelectMenu.transform, 0, 0);
		menu.HorrorUnActiveButton = Obj("HorrorLocked", menu.ThemeSelectMenu.transform, 0, 0);
		menu.PrisonActiveButton = Button("PrisonButton", menu.ThemeSelectMenu.transform, 300, 0);
		menu.PrisonUnActiveButton = Obj("PrisonLocked", menu.ThemeSelectMenu.transform, 300, 0);
		menu.ThemeSelectMenu.SetActive(false);

		menu.LevelSelectFon = Obj("LevelSelectFon", null);
		Button("Back", menu.LevelSelectFon.transform, -450, -330, "MainButton", 100, 80);
		menu.LevelSelectFon.SetActive(false);

		menu.LevelButtonPrefab = LevelButton("LevelButton", "Button", true);
		menu.LockLevelButtonPrefab = LevelButton("LockLevelButton", "Untagged", false);
		menu.ActiveButton = Highlight("ActiveButton");
		menu.ActiveMenuButton = Highlight("ActiveMenuButton");
		menu.Loadingplane = Obj("Loadingplane", null).transform;
		menu.Loadingplane.gameObject.SetActive(false);

		Obj("Hints", null).AddComponent<Hints>();
		return menu;
	}

	/// <summary>Each level button of the grid, "LevelN open" or "LevelN locked".</summary>
	public static string Grid()
	{
		return string.Join(", ", Enumerable.Range(1, 20).Select(i => GameObject.Find("Level" + i)).Where(b => b != null)
			.Select(b => b.name + (b.tag == "Button" ? " open" : " locked")));
	}
}

public static class Program
{
	static void Tap(GameObject menu, string button)
	{
		Host.Tap(menu, GameObject.Find(button));
		Host.Frame();
		Console.WriteLine("Tap " + button + ": scene " + Application.loadedLevel + " (" + Application.loadedLevelName + ")");
	}

	public static void Main()
	{
		Host.Reset();
		Host.Scenes(MainMenuScene.Names);
		Host.OnScene("main", () => MainMenuScene.Build());
		Host.Load("main");
		Host.Frame();
		GameObject menu = GameObject.Find("_GUI");
		Console.WriteLine("Main menu, saved level: " + (PlayerPrefs.HasKey("Level") ? PlayerPrefs.GetInt("Level").ToString() : "none"));

		Tap(menu, "SelectLevelButton");
		Console.WriteLine("Chapters: Mansion, Horror " + (GameObject.Find("HorrorButton") != null ? "open" : "locked")
			+ ", Prison " + (GameObject.Find("PrisonButton") != null ? "open" : "locked"));
		Tap(menu, "MensionButton");
		Console.WriteLine("Mansion levels: " + MainMenuScene.Grid());
		Tap(menu, "Level1");
		Console.WriteLine("Interstitials shown: " + CytarenSdk.Instance.InterstitialsShown);
	}
}
