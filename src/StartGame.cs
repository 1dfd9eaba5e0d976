/*
 * Drives the main menu and level picker. Start reads saved progress from PlayerPrefs, clamps
 * LastLevel to 2..20 and derives grid spacing; OnTap then dispatches on the tapped object's tag or
 * name. The theme buttons set Horror and LastOpenedLevel before LevelSelect builds a grid of
 * numbered or locked buttons under Levels and records each button name's index in LevList, which
 * OnTap turns into a scene build index. OnFingerDown and OnFingerUp show and hide the highlight
 * overlays.
 */
using UnityEngine;

public class StartGame : MonoBehaviour{
	public GameObject LevelSelectFon;
	public Transform LevelButtonPrefab; 
	public Transform LockLevelButtonPrefab; 
	public Transform ActiveButton;
	public Transform ActiveMenuButton;
	public GameObject MainMenu;
	public GameObject ThemeSelectMenu;

	public GameObject HorrorActiveButton;
	public GameObject HorrorUnActiveButton;
	public GameObject PrisonActiveButton;
	public GameObject PrisonUnActiveButton;

	public Transform Loadingplane;
	public GameObject ExitButton;

	bool Horror;
	bool BreackLevels;

	Transform[] Buttons;
	GameObject Levels;
	float ScreenWidth;
	float ScreenHeight;

	float ButtonHiehgt = 128f;
	float ButtonWidth  = 128f;
	
	float Delta_X;
	float Delta_Y;

	/// <summary>
	/// Grid cursor advanced by LevelSelect; it must be 0 when each call starts.
	/// </summary>
	int Colums;
	int Rows;

	int LastLevel;
	int LastOpenedLevel;
	int Level;

	/// <summary>
	/// Value of the "OpenedLevel" key, or 0 when absent; in the horror theme, button index
	/// BonusLevel - 13 is unlocked, so 15 unlocks index 2.
	/// </summary>
	int BonusLevel;

	System.Collections.Generic.Dictionary<string, int> LevList = new System.Collections.Generic.Dictionary<string, int>();
	
	CytarenSdk cytarenSdk;

	void LevelSelect(int levID)
	{
		ThemeSelectMenu.SetActive(false);

		LevelSelectFon.SetActive(true);

		Levels.SetActive(false);

		// With LastOpenedLevel 5, indices 0 to 3 get numbered buttons 1 to 4 and the rest get
		// locked ones unless the bonus rule applies; when BreackLevels is set, index 2 is locked
		// even inside that range.
		for(int i = 0; i < levID; i++)
		{
			// Columns run 1 to 5; the sixth button wraps to column 1 of the next row.
			Colums++; 
			if(Colums > 5)
			{
				Rows++; 
				Colums = 1;
			}
			if(i < LastOpenedLevel - 1)
			{
				if(!BreackLevels)
				{
					Buttons[i] = (Transform) Instantiate(LevelButtonPrefab, Vector3.zero, Quaternion.identity);
					Buttons[i].FindChild("Text").GetComponent<TextMesh>().text = (i + 1).ToString();
				}
				else if(BreackLevels & i == 2)
				{
					Buttons[i] = (Transform) Instantiate(LockLevelButtonPrefab, Vector3.zero, Quaternion.identity);
				}
				else
				{
					Buttons[i] = (Transform) Instantiate(LevelButtonPrefab, Vector3.zero, Quaternion.identity);
					Buttons[i].FindChild("Text").GetComponent<TextMesh>().text = (i + 1).ToString();
				}
			}
			else if(BonusLevel == 0)
			{
				Buttons[i] = (Transform) Instantiate(LockLevelButtonPrefab, Vector3.zero, Quaternion.identity);
			}
			else if(BonusLevel - 13 == i & Horror)
			{
				Buttons[i] = (Transform) Instantiate(LevelButtonPrefab, Vector3.zero, Quaternion.identity);
				Buttons[i].FindChild("Text").GetComponent<TextMesh>().text = (i + 1).ToString();
			}
			else Buttons[i] = (Transform) Instantiate(LockLevelButtonPrefab, Vector3.zero, Quaternion.identity);
			Buttons[i].eulerAngles += new Vector3(0, 180f, 0);

			Buttons[i].name = "Level" + (i + 1);

			// Scales buttons against a 768-unit screen height, so a height of 1536 doubles them.
			float Scale = GUISettings.MyScreen.y / 768;
			Buttons[i].localScale = new Vector3(Scale, Scale , Scale);

			// Five columns with six equal Delta_X gaps: at width 1024, Delta_X is 64, so column 1
			// centres at -384 and column 5 at 384. Each row steps down by Delta_Y plus one button
			// height, starting 125 below the first gap.
			Buttons[i].position = new Vector3(Colums  * Delta_X + (Colums - 1) * ButtonWidth - ScreenWidth / 2 + ButtonWidth / 2, (ScreenHeight / 2)  - ButtonHiehgt / 2 - Delta_Y * (Rows +1 ) - Rows * ButtonHiehgt - 125, 10);

			Buttons[i].parent = Levels.transform;

			LevList[Buttons[i].name] = i;
		}

		Levels.SetActive(true);

		MainMenu.SetActive(false);

		// Reset so the next LevelSelect call starts from the first cell.
		Colums = 0;

		Rows = 0;
	}
	
	/// <summary>
	/// Loads by build index, then shows an interstitial through the SDK singleton and sends
	/// showHideHelper(true) to the object named "Hints", which has to exist since Find would return
	/// null.
	/// </summary>
	void loadGameLevel(int lvl)
	{
		Application.LoadLevel(lvl);
		CytarenSdk.Instance.ShowInterstitial ();
		GameObject.Find ("Hints").SendMessage ("showHideHelper", true, SendMessageOptions.DontRequireReceiver);		
	}

	void MMenu()
	{
		MainMenu.SetActive(true);

		Levels.SetActive(false);
		LevelSelectFon.SetActive(false);
	}
		
	/// <summary>
	/// Moves the matching highlight 2 units toward negative z from the touched button and shows it:
	/// "Button" uses ActiveButton, "MainButton" uses ActiveMenuButton.
	/// </summary>
	void OnFingerDown(FingerDownEvent e )
	{
		if(e.Selection != null )
		{
			if(e.Selection.transform.tag == "Button")
			{
				ActiveButton.position = e.Selection.transform.position;
				ActiveButton.position -= new Vector3(0, 0, 2);
				ActiveButton.renderer.enabled = true;
			}
			else if(e.Selection.transform.tag == "MainButton")
			{
				ActiveMenuButton.position = e.Selection.transform.position;
				ActiveMenuButton.position -= new Vector3(0, 0, 2);
				ActiveMenuButton.renderer.enabled = true;
			}
		}
		
	}
	
	void OnFingerUp(FingerUpEvent e )
	{
		ActiveButton.renderer.enabled = false;
		ActiveMenuButton.renderer.enabled = false;
	}

	void OnTap(TapGesture gesture)
	{
		if(gesture.Selection != null)
		{
			print(gesture.Selection.name);
			if( gesture.Selection.tag == "Button")
			{
				// Build index is button index + 2 in the mansion set and + 14 in horror, so
				// tapping Level3 loads scene 4 or 16; the name must be a LevList key.
				if(!Horror) Level = LevList[gesture.Selection.name] + 2;
				else Level = LevList[gesture.Selection.name] + 14;
				
				loadGameLevel(Level);
			}
			switch (gesture.Selection.name )
			{
			case "SelectLevelButton":
				ThemeSelect();
				
				break;
				
			case "PlayButton":
				
				MainMenu.SetActive(false);
				Loadingplane.gameObject.SetActive(true);
				
				// Either prison key sends Play straight to the "Level_A8" scene; return skips the
				// rest of OnTap.
				if(PlayerPrefs.HasKey("PrisonIsNotNew") || PlayerPrefs.HasKey("Prison"))
				{

					Application.LoadLevel("Level_A8");
					return;
				}
				if(PlayerPrefs.HasKey("Level"))
				{
					loadGameLevel(LastLevel);
					CytarenSdk.Instance.ShowInterstitial ();
				}				
				else loadGameLevel(1);
				
				break;
				
			case "Back":
				
				loadGameLevel(0);
				break;
				
			case "Tutorial":
				loadGameLevel(1);
				break;

			case "MoreGames":
				
				break;

			case "MensionButton":
				
				Horror = false;
				// Mansion uses LastLevel directly, so LastLevel 5 unlocks buttons 1 to 4, i.e.
				// scenes 2 to 5.
				LastOpenedLevel = LastLevel;
				LevelSelect(12);
				break;

			case "HorrorButton":

				Horror = true;
				// Horror offsets by 12, so LastLevel 16 unlocks buttons 1 to 3, i.e. scenes 14 to
				// 16.
				LastOpenedLevel = LastLevel - 12;
				LevelSelect(6);
				break;

			case "PrisonButton":
				ThemeSelectMenu.SetActive(false);
				
				Loadingplane.gameObject.SetActive(true);

				Application.LoadLevel("Prison");

				break;
			
			case "ExitButton":
				Application.Quit();
				break;
			}  
		}
	}

	void Start () 
	{
		ExitButton.SetActive(false);
		if(PlayerPrefs.HasKey("BreackLevels")) BreackLevels = true;
		// GetInt returns 0 when "Level" is missing; the clamp below turns that into 2.
		LastLevel = PlayerPrefs.GetInt("Level");

		print("LastLevel " + LastLevel);

		PlayerPrefs.DeleteKey("BL");
		if(PlayerPrefs.HasKey("OpenedLevel")) BonusLevel = PlayerPrefs.GetInt("OpenedLevel");
		else BonusLevel = 0;


		if(LastLevel < 2) LastLevel = 2;
		else if(LastLevel > 20) LastLevel = 20;

		Buttons = new Transform[20];
		Levels = new GameObject();

		ScreenWidth = GUISettings.MyScreen.x;
		ScreenHeight = GUISettings.MyScreen.y;

		// Splits the space left after five buttons into six equal gaps per row and column.
		Delta_X = (ScreenWidth - ButtonWidth * 5) / 6;
		Delta_Y = (ScreenHeight - ButtonHiehgt * 5) / 6;
	}

	void ThemeSelect()
	{
		ThemeSelectMenu.SetActive(true);
		// Horror unlocks once LastLevel reaches 14; prison once the "Prison" key exists or
		// LastLevel sits at its cap of 20.
		if(LastLevel < 14)
		{
			HorrorActiveButton.SetActive(false);
			HorrorUnActiveButton.SetActive(true);
		} 
		else 
		{
			HorrorActiveButton.SetActive(true);
			HorrorUnActiveButton.SetActive(false);
		}

		if(PlayerPrefs.HasKey("Prison") || LastLevel == 20)
		{
			PrisonActiveButton.SetActive(true);
			PrisonUnActiveButton.SetActive(false);
		} else 
		{
			PrisonActiveButton.SetActive(false);
			PrisonUnActiveButton.SetActive(true);
		}


		MainMenu.SetActive(false);
	}

	void Update ()
	{
		if(MainMenu.activeSelf)
		{
			if(Input.GetKey(KeyCode.Escape)) Application.Quit();
		}


	}
}
