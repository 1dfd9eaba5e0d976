/*
 * Drives the prison level's touch input and menus. Finger events drag a menu gadget onto its
 * target, and taps toggle switches, zoom into scale planes, pick up gadgets, move the camera
 * between arrow points, and run the pause, map, keypad and password screens. Start fills
 * name-to-index dictionaries from the GList arrays, so a touched object's name becomes the index
 * passed back to GList. Gadget_Number is the shared progress marker: it is restored from and saved
 * to PlayerPrefs, and it chooses hints, map goals and the camera point in CamChangePosition. Flags
 * such as SetPause, SetTitan, Scaling, Showing, GUIPressed and MenuDragging decide which handlers
 * act, and several steps run later through Invoke.
 */
using System.Collections.Generic;
using UnityEngine;

public class Pleyer_Menu_Prison : MonoBehaviour {
	
	public Camera_Move_Prison Cam;
	public GadgetsList_Prison GList;
	public Transform Menu_Plane;
	public GameObject PauseButton, PauseObject, PauseActiveButton;
	public Transform ResumeButton, MainMenuButton, RestartButton, SounOffButton;
	public GameObject ActiveButton, HintButton;
	public Transform BackButton;
	public TextMesh SoundText;
	/// <summary>
	/// Index into GList.Gadget of the gadget in play. Start restores it from PlayerPrefs, and a
	/// pickup in OnTapMain saves it again.
	/// </summary>
	public int Gadget_Number;
	public int SwitchNumber;
	public GameObject[] ArrOfArrows;
	public Vector3[] ArrPointofChangaPosition;
	/// <summary>
	/// Index into both ArrOfArrows and ArrPointofChangaPosition of the current camera point. The
	/// arrow at this index stays hidden while the other arrows show. Start sets it to 12.
	/// </summary>
	public int arownumber;
	/// <summary>
	/// Holds the previous point during an arrow tap, so that point's arrow can be shown again.
	/// </summary>
	int currentarownumber;

	public string stringToEdit;

	/// <summary>
	/// World position of the dragged menu gadget at finger-down. A drop that misses its target puts
	/// the gadget back here.
	/// </summary>
	Vector3 Menu_Gadget_Start_Position;
	float Half_Of_Screen_Width;
	float Half_Of_Screen_Height;
	public bool Coding;
	/// <summary>
	/// Index of the finger that began the drag. OnDrag and OnFingerUp ignore every other finger.
	/// </summary>
	int dragFingerIndex;
	int dragFinger;
	public bool FirstGadgetTaken;
	
	public bool MenuDragging;
	public bool SetPause, SetTitan;
	public bool Scaling, Showing;

	/// <summary>
	/// Set when a finger lands on a HUD button or a keypad key is tapped. While it is set,
	/// OnTapMain skips scaling, pickup and arrow moves. A touch on nothing clears it.
	/// </summary>
	public bool GUIPressed;
	public bool GUIStringOn;

	string Password;
	
	public TextMesh[] PasswordTexts;
	public Material[] ArrMaterial;
	
	/// <summary>
	/// Each dictionary maps an object name to its index in the matching GList array and is filled
	/// in Start. If two objects share a name, the later index overwrites the earlier one.
	/// </summary>
	Dictionary<string, int> GadgetList = new Dictionary<string, int>();
	Dictionary<string, int> MenuGadgetList = new Dictionary<string, int>();
	Dictionary<string, int> EventGadgetList = new Dictionary<string, int>();
	Dictionary<string, int> ShowGadgetList = new Dictionary<string, int>();
	Dictionary<string, int> SwitchesList = new Dictionary<string, int>();
	Dictionary<string, int> ArowList = new Dictionary<string, int>();

	Dictionary<string, int> BarList = new Dictionary<string, int>();

	public GUISkin MyScin;
	public Font MyFont;
	//////////////Map.////////////
	public GameObject Map;
	public GameObject[] MapGadgets;
	public GameObject[] MapEvents;
	public GameObject MapCodeBar;
	public GameObject[] MapPlayerPositions;
	public GameObject MapArrow;
	public GameObject MapPassword;
	public TextMesh MapNeedToFind;
	/// <summary>
	/// Goal texts indexed by Gadget_Number, used by ShowMap while that gadget is still unused.
	/// </summary>
	string[] MapEventsNames;

	public bool CodeBarsOpen, PassworBrocken;
	
	int GothereNum;
	bool android;
	
	string LevelName;
	/// <summary>
	/// CodeCount counts keypad presses since the last clear. CodeNumber indexes GList.TitaniumCode
	/// and moves on after each correct code.
	/// </summary>
	int CodeCount;
	int CodeNumber;
	
	bool AnimPlaying;
	
	/// <summary>
	/// Picks a camera point from Gadget_Number and from whether that gadget is used. It moves the
	/// camera and the scale pivot to that point, aims the camera at the next goal, and swaps which
	/// arrow is hidden. For example, gadget 4 gives point 14 when used and 18 when unused. Numbers
	/// not listed fall through to point 12.
	/// </summary>
	void CamChangePosition()
	{	
		Vector3 NewCamPoint;
		int ArowNumber;
		
		if(GList.Gadget[Gadget_Number].GadgetUsed == true)
		{
		switch(Gadget_Number)
			{
			case 3:	
					ArowNumber = 16;
			break;
			
			case 4:	
					ArowNumber = 14;
			break;
			
			case 5:	
					ArowNumber = 6;
			break;
			
			case 6:	
					ArowNumber = 22;
			break;
			
			case 7:	
					ArowNumber = 1;
			break;
			
			case 8:						
					ArowNumber = 7;
			break;
			
			case 9:						
					ArowNumber = 7;
			break;
			
			case 10:	
					ArowNumber = 14;
			break;
			
			case 11:	
					ArowNumber = 22;
			break;
			
			case 12:	
					ArowNumber = 7;
			break;
			
			case 13:	
					// Gadget 13 goes to point 5 once the code bars are open, and to point 3 before
					// that.
					if(CodeBarsOpen == true)
					{
					ArowNumber = 5;
					}
					else
					{
					ArowNumber = 3;
					}
			break;
			
			case 14:	
					ArowNumber = 5;
					// Gadget 14 goes to point 5 until PassworBrocken is set, then to point 2.
					if(PassworBrocken == true)
					{
						ArowNumber = 2;
					}
			break;
			
			case 15:	
					ArowNumber = 2;
			break;
			
			default:	
					ArowNumber = 12;
			break;
			}
		}
		else
		{
		switch(Gadget_Number)
			{
			case 4:	
					ArowNumber = 18;
			break;
			
			case 5:	
					ArowNumber = 1;
			break;
			
			case 6:	
					ArowNumber = 22;
			break;
			
			case 7:	
					ArowNumber = 1;
			break;
			
			case 8:						
					ArowNumber = 4;
			break;
			
			case 9:						
					ArowNumber = 7;
			break;
			
			case 10:	
					ArowNumber = 14;
			break;
			
			case 11:	
					ArowNumber = 22;
			break;
			
			case 12:	
					ArowNumber = 7;
			break;
			
			case 13:	
					ArowNumber = 3;
			break;
			
			case 14:	
					ArowNumber = 5;
			break;
			
			case 16:	
					ArowNumber = 7;
			break;
			
			default:	
					ArowNumber = 12;
			break;
			}
		
		}
		
		// The chosen index must be inside both ArrPointofChangaPosition and ArrOfArrows.
		NewCamPoint = ArrPointofChangaPosition[ArowNumber];
		
		GList.MCamera.position = NewCamPoint;
		// The scale pivot moves with the camera, so a later zoom starts from the same point.
		Cam.ScalePivot.position = NewCamPoint;
		
			// While the gadget is unused, the camera looks at the gadget itself before any gadget
			// is taken, and at its event target after that.
			if(GList.Gadget[Gadget_Number].GadgetUsed == false)
			{	
				if(FirstGadgetTaken == false)
				{
					GList.MCamera.transform.LookAt(GList.Gadget[Gadget_Number].Gadget);
				}
				else
				{
					GList.MCamera.transform.LookAt(GList.Gadget[Gadget_Number].Event_Gadget);
				}
			}
			else
			{	
			
					if(Gadget_Number == 11 ||Gadget_Number == 13)
					{
						GList.MCamera.transform.LookAt(GList.Gadget[Gadget_Number].Gadget_After_Event);
					}
					else if(Gadget_Number == 14)
					{
						// Gadget 14 aims at switch 43, in its off form or its after-event form.
						if(GList.Switches[43].SwitchOnOF == false)
						{
						GList.MCamera.LookAt(GList.Switches[43].Switch);
						}
						else
						{
						GList.MCamera.LookAt(GList.Switches[43].SwitchAfterEvent);
						}
					}
					else
					{
						// A used gadget aims at the next gadget, so Gadget_Number+1 must exist in
						// GList.Gadget.
						GList.MCamera.transform.LookAt(GList.Gadget[Gadget_Number+1].Gadget);
					}
					
					// Once the password is broken, this replaces the switch 43 aim with the next
					// gadget.
					if(Gadget_Number == 14 && PassworBrocken == true)
					{
						GList.MCamera.transform.LookAt(GList.Gadget[Gadget_Number+1].Gadget);
					}
					
			}
		Cam.Tmp.transform.rotation = GList.MCamera.rotation;
		
				// Shows the arrow of the old point and hides the new one, then records the new
				// point for ShowMap and OnTapMain.
				if(ArowNumber != arownumber){
				ArrOfArrows[arownumber].SetActive(true);
				ArrOfArrows[ArowNumber].SetActive(false);
					arownumber = ArowNumber;
				}
	}
	
	/// <summary>
	/// Flips the camera object's active state, so two calls bring back the first state.
	/// </summary>
	void CameraOnOff()
	{
	if(GList.MCamera.gameObject.activeSelf == true)
		{
			GList.MCamera.gameObject.SetActive(false);
		}
		else
		{
			GList.MCamera.gameObject.SetActive(true);
		}
	}
	
	public GameObject GetArow(int ID)
	{
		return ArrOfArrows[ID];
	}
	
	void GoThere()
	{
		// The camera is hidden at 0.2 s, moved at 0.22 s while hidden, and shown again at 0.4 s.
		Invoke("CameraOnOff",0.2f);
		Invoke("CamChangePosition",0.22f);
		Invoke("CameraOnOff",0.4f);
	}
	
	/// <summary>
	/// Hides every map marker and the goal text, then unpauses and turns camera movement and the
	/// hint button back on.
	/// </summary>
	void HideMap()
	{
			if(MapNeedToFind.gameObject.activeSelf == true)
			{
			MapNeedToFind.gameObject.SetActive(false);
			}
		// MapGadgets is read with MapEvents' length, so MapGadgets must be at least as long as
		// MapEvents.
		for(int i=0;i<MapEvents.Length;i++)
		{
			if(MapEvents[i].activeSelf == true)
				{
			MapEvents[i].SetActive(false);
				}
			if(MapGadgets[i].activeSelf == true)
				{
			MapGadgets[i].SetActive(false);
				}
		}
		if(MapCodeBar.activeSelf == true)
		{
			MapCodeBar.SetActive(false);
		}
		if(MapPassword.activeSelf == true)
		{
			MapPassword.gameObject.SetActive(false);
		}
	Map.SetActive(false);
	SetPause = false;
	Cam.MovingCamera = true;
	HintButton.SetActive(true);
	}
	
	void LoadLevel()
	{
	   Application.LoadLevel(LevelName);
	}
	
	/// <summary>
	/// Moves the dragged menu gadget under the finger while a drag is active and the game is not
	/// paused.
	/// </summary>
	void OnDrag(DragGesture gesture)
    {
        if (gesture.Phase == ContinuousGesturePhase.Updated)
        {
            if(MenuDragging == true && SetPause == false && gesture.Fingers[0].Index == dragFingerIndex)
            {
            Vector3 draggable_postion = GList.GetMenuGadget(Gadget_Number).localPosition;  
			
            // Scales the screen position into GUISettings.MyScreen units and subtracts half, so
            // the centre becomes 0. For example, with MyScreen.x at 800, a finger at a quarter of
            // the width gives 0.25*800-400 = -200.
            draggable_postion.x = gesture.Position.x/Screen.width * GUISettings.MyScreen.x - Half_Of_Screen_Width;

			draggable_postion.y = gesture.Position.y/Screen.height * GUISettings.MyScreen.y - Half_Of_Screen_Height;
            GList.GetMenuGadget(Gadget_Number).localPosition = draggable_postion;
            }
        }
    }

    /// <summary>
    /// A touch on a registered menu gadget starts a drag and records the finger and the start
    /// position. Other touches highlight a pressed button by placing a highlight object 0.5 units
    /// nearer on z.
    /// </summary>
    void OnFingerDown(FingerDownEvent e)
    {
        if(e.Selection != null)
        {
	        // A second finger cannot start a new drag while one is active.
	        if(e.Selection.name != "Menu_Plane" && MenuDragging == false && MenuGadgetList.ContainsKey(e.Selection.name))
	        {
				
				MenuDragging = true;
	            Gadget_Number = MenuGadgetList[e.Selection.name];
				
				// Gadget 10 hides the pillow scale planes instead of toggling its own scale plane.
				if(Gadget_Number != 10)
				{
					 GList.ScalePlaneOnOff(Gadget_Number);
				}
				else
				{
					GList.ScalePlanesPilows.SetActive(false);
				}
				
	            dragFingerIndex = e.Finger.Index;
	            Menu_Gadget_Start_Position = GList.GetMenuGadget(Gadget_Number).position;
	        }
			else
			{
				if(e.Selection.name == "PauseButton"
					|| e.Selection.name =="BackButton" ||  e.Selection.name == "HintButton")
				{
					GUIPressed = true;
					Vector3 PauseActivePosition = e.Selection.transform.position;
					PauseActivePosition.z -= 0.5f;
					PauseActiveButton.transform.position = PauseActivePosition;
					PauseActiveButton.SetActive(true);
				}
				else
				{
					if(e.Selection.tag == "PauseButtons")
					{
							Vector3 ActiveButtonPosition = e.Selection.transform.position;
							ActiveButtonPosition.z -= 0.5f;
							ActiveButton.transform.position = ActiveButtonPosition;
							ActiveButton.gameObject.SetActive(true);
					}
					else if(e.Selection.tag == "Numbers")
					{
							Vector3 ActiveButtonPosition = e.Selection.transform.position;
							ActiveButtonPosition.z -= 0.5f;
							GList.TitaniumActive.transform.position = ActiveButtonPosition;
							GList.TitaniumActive.SetActive(true);
					}
				}
			}
        }
		else
		{
			GUIPressed = false;
		}
    }

    /// <summary>
    /// Clears button highlights. If the dragging finger lifts, it raycasts up to 1000 units from
    /// the main camera to decide what the drop did.
    /// </summary>
    void OnFingerUp(FingerUpEvent e)
	{
			// At most one of the two highlights is hidden per lift, and the pause highlight is
			// checked first.
			if(PauseActiveButton.activeSelf == true)
			{
				PauseActiveButton.SetActive(false);
			}
			else if(ActiveButton.activeSelf == true)
			{
				ActiveButton.SetActive(false);
			}
   
		if(GList.HasTitaniumActive == true)
		{
			if(GList.TitaniumActive.activeSelf == true)
			{
			GList.TitaniumActive.SetActive(false);
			}
		}
      
        if (dragFingerIndex == e.Finger.Index && MenuDragging == true && SetPause == false)
        {
		MenuDragging = false;
		
		
		RaycastHit hit;
        	if (Physics.Raycast(Camera.main.ScreenPointToRay(new Vector3(e.Position.x, e.Position.y,0)), out hit, 1000))
        	{
				print(hit.transform.name);
				
	            // A drop on the gadget's event target marks it used, removes it from the menu and
	            // saves Used=1. Gadgets 3 and 4 also play the open clip on switch 4 or 9 and mark
	            // that switch on.
	            if (hit.transform == GList.GetEventGadget(Gadget_Number))
	            {
					PlayerPrefs.SetInt("Used",1);
		            GList.Gadget[Gadget_Number].GadgetUsed = true;
		            GList.MenuGadgetDisappear(Gadget_Number);
			
		            GList.ScalePlaneOnOff(Gadget_Number);
					
					if(Gadget_Number == 3)
					{
						Animation Anim = GList.Switches[4].Switch.GetComponent<Animation>();
						Anim.AddClip(GList.Switches[4].SwitchOnAnim,"open");
						Anim.Play("open");
						GList.Switches[4].SwitchOnOF = true;
					}else if(Gadget_Number == 4)
					{
						Animation Anim = GList.Switches[9].Switch.GetComponent<Animation>();
						Anim.AddClip(GList.Switches[9].SwitchOnAnim,"open");
						Anim.Play("open");
						GList.Switches[9].SwitchOnOF = true;
					}
	            }else if(Gadget_Number == 10)
				{
					 if (hit.transform.tag == "Pillow")
	                {
	                   GList.CutPillow(hit.transform);
	                }
	                else if (hit.transform.tag == "Duvet")
	                {
	                    GList.CutDuvet(hit.transform);
	                }
					GList.GetMenuGadget(Gadget_Number).position = Menu_Gadget_Start_Position;
					GList.ScalePlaneOnOff(Gadget_Number);
					GList.ScalePlanesPilows.SetActive(true);
				}
				else
				{
					GList.GetMenuGadget(Gadget_Number).position = Menu_Gadget_Start_Position;
				}
		  // Runs after every hit, whichever branch ran above.
		  GList.ScalePlaneOnOff(Gadget_Number);
		 
		 if(Gadget_Number == 10)
		 {
		 	GList.ScalePlanesPilows.SetActive(true);
		 }	
		  }else
		  {
		  	// With no hit, the gadget goes back to its start position.
		  	GList.GetMenuGadget(Gadget_Number).position = Menu_Gadget_Start_Position;
		    GList.ScalePlaneOnOff(Gadget_Number);
			
		            	if(Gadget_Number == 10)
						{
						GList.ScalePlanesPilows.SetActive(true);
						}
		  }
        }
	}
	
	/// <summary>
	/// While GUIStringOn is set, draws an 8-character text field and mirrors each typed character
	/// into PasswordTexts. A character absent from Password gets ArrMaterial[0], one present
	/// elsewhere gets [1], and one at its own position gets [2]. A full match closes the field and
	/// calls GList.PasswordEnter.
	/// </summary>
	void OnGUI()
	{
		if(GUIStringOn == true)
		{
				GUI.skin = MyScin;
				stringToEdit = GUI.TextField (new Rect ((Screen.width/2)-100 , Screen.height/2+100, 200,50), stringToEdit, 8); 
				if(stringToEdit.Length > 0)
				{
					int lenghtOfTextField = stringToEdit.Length;
					for(int i=0;i<lenghtOfTextField;i++)
					{
						string CurrentSymbol = stringToEdit[i].ToString(); 
						PasswordTexts[i].text = CurrentSymbol; 
						if (Password.Contains(CurrentSymbol) == true)
						{
							PasswordTexts[i].renderer.material = ArrMaterial[1];
						}
						else
						{
							PasswordTexts[i].renderer.material = ArrMaterial[0];
						}
						
						// Indexes Password by the typed position, so Password must be at least as
						// long as the typed text. The field itself allows at most 8 characters.
						char Letter = Password[i];
						
						if(Letter.ToString() == CurrentSymbol)
						{
							PasswordTexts[i].renderer.material = ArrMaterial[2];
						}
					}
					// Blanks the slots after the last typed character.
					if(lenghtOfTextField < 8)
					{
						for(int i=lenghtOfTextField;i<8;i++)
						{
						PasswordTexts[i].text = string.Empty;
						}
					}
					
				}
						// When the text is emptied, only slot 0 still needs clearing, because
						// slots 1 to 7 were cleared when the length was 1.
						if(stringToEdit == string.Empty)
						{
							PasswordTexts[0].text = string.Empty;
						}
				if(stringToEdit == Password)
				{	
					GUIStringOn = false;
					GList.PasswordEnter();
				}
				}
	}

    /// <summary>
    /// Handles HUD taps in three layers: keypad keys while SetTitan is set, play buttons when
    /// unpaused, and menu buttons when paused.
    /// </summary>
    void OnTap(TapGesture gesture)
    {
        if (gesture.Selection == null)
            return;
		
		string SelectionName = gesture.Selection.name;
		
	
		if(SetTitan == true)
		{
			
			if(SelectionName == "PauseButton")
			{
			Pause();
			}
			
			if(gesture.Selection.tag == "Numbers")
			{
				string currentSymbol = gesture.Selection.name;
				
				switch(currentSymbol){
				
				// "C" clears the entry and "Off" closes the keypad. Any other key counts first and
				// appends only while the count stays under 5, so the fifth press adds nothing
				// until a clear.
				case "C" :		GList.Titaniumtext.text = string.Empty; CodeCount = 0;		break;
				
				case "Off" :	TitaniumOff();	break;
				
				default : CodeCount ++;
				
				if(CodeCount < 5)
				{
					GList.Titaniumtext.text = GList.Titaniumtext.text + gesture.Selection.name;
					// A match marks the gadget used, removes it from both the scene and the menu,
					// closes the keypad after 0.5 s, and moves on to the next code.
					if(GList.Titaniumtext.text == GList.TitaniumCode[CodeNumber])
					{
						GList.Titaniumtext.text = "Right !";
						GList.Gadget[Gadget_Number].GadgetUsed = true;
						Invoke("TitaniumOff",0.5f);
						CodeNumber ++;
						GList.GadgetDisappear(Gadget_Number);
						GList.MenuGadgetDisappear(Gadget_Number);
					}
				}
						break;//default: ends//
				}//switch: ends//
				
				// Keeps OnTapMain from treating this keypad tap as a scene tap.
				GUIPressed = true;
			}
		}//if setTitan == true: ends//
		
		// Pause() above sets SetPause, so this check sees the new value.
		if(SetPause == false)
		{
		
			switch(SelectionName){
			
					case "PauseButton" : Pause()  ; break;
			
					case "BackButton" :  Cam.UscalingCamera = true;
										BackButton.gameObject.SetActive(false);
					break;
			}
			
			if(SelectionName == "HintButton")
			{
				// The hint key is the gadget number followed by 1 if used or 0 if not. For
				// example, gadget 7 unused gives "70".
				string HintName = string.Empty;
				HintName += Gadget_Number;
				Debug.Log("Gadget_Number" + Gadget_Number);
				if(GList.Gadget[Gadget_Number].GadgetUsed == true)
				{
					HintName += "1";
				}
				else
				{
					HintName += "0";
				}
			GameObject.Find("Hints").SendMessage("helperClicked", HintName);
			}
			
		}//if SetPause == false - ends
			else if(SetPause == true)
			{	
		
				switch(SelectionName){
			
			case "PauseToMainMenuButton" : 
			// Gadgets up to 10 return to the "main" level. Later gadgets ask the game-over panel
			// to show instead.
			if(Gadget_Number <= 10)
			{
				Application.LoadLevel("main"); 
			}
			else
			{
				GameObject.Find("Panel-GameOver").SendMessage("showGameOverScreen");
			}
			break;
			
			
			case "ResumeButton" :  
							
							PauseObject.SetActive(false);
							PauseButton.SetActive(true);
							SetPause = false;
							Cam.MovingCamera = true;
							// Brings back the back button if the camera is zoomed, and the hint
							// button if it is not.
							if(Scaling == false)
							{
								HintButton.SetActive(true);
							}
							if(Scaling == true)
							{
							BackButton.gameObject.SetActive(true);
							}
							
						break;
						
			case "MapResumeButton" : 
								HideMap(); 
						break;
						
			case "GoThereButton" : 
								// GoThere hides the camera at 0.2 s, the same moment HideMap runs.
								Invoke("HideMap",0.2f);
								GoThere();
						break;

			case "SoundOffButton" :
										// Toggles the sound by comparing the label text, and sets
										// the listener volume to match.
										if(SoundText.text != "sound:off")
										{
											SoundText.text = "sound:off";
											AudioListener.volume = 0;
										}
										else
										{
											SoundText.text = "sound:on";
											AudioListener.volume = 1;
										}
									break;
									
			case "RestartButton" : 
									// Clears saved progress through GList, then reloads the
									// current level.
									GList.DeletePlayerPrefs();
									Application.LoadLevel(Application.loadedLevel);
								break;
			
		}//switch: ends//
		
		
			}//SetPause == true - ends
    }//procedure: OnTap - ends

	
	/// <summary>
	/// Handles scene taps while unpaused. A tap on the monitor opens the password field, and any
	/// other tap closes it.
	/// </summary>
	void OnTapMain(TapGesture gesture)
	{	
        if (gesture.Selection != null)
        {
			string SelectionTag = gesture.Selection.tag;
				
				if(SetPause == false)
				{
					if(GUIPressed == false &&gesture.Selection.name == "MonitorInsertCode")
					{
						GUIStringOn = true;
					}
					else
					{
						GUIStringOn = false;
					}
				
					if(SelectionTag == "CodeBars")
					{	
				
						// Every CodeBars-tagged object must be registered in BarList, or the
						// dictionary indexer throws.
						GList.CodeBarsCoding(BarList[gesture.Selection.name]);
					}
					else if(SelectionTag == "Switch" || SelectionTag == "Pillow")
					{			
						if(SwitchesList.ContainsKey(gesture.Selection.name))
						{
							SwitchNumber = SwitchesList[gesture.Selection.name];
							GList.SwitchOnOff(SwitchNumber);
						}
					}
					// While a gadget is shown close up, any tap returns it to the menu and resets
					// Used to 0. Gadgets other than the two titanium keys also close the close-up
					// view and unzoom the camera after 0.1 s.
					if(Showing == true)
					{
					GList.MenuGadgetAppear( Gadget_Number);
							PlayerPrefs.SetInt("Used",0);
						if(GList.Gadget[Gadget_Number].Gadget.name != "TitaniumKey" && GList.Gadget[Gadget_Number].Gadget.name != "TitaniumKey1")
						{
							GList.ShowGadgetDisappear( Gadget_Number);
							BackButton.gameObject.SetActive(false);
							Invoke("UscalingCam",0.1f);
						}
					}
					
					// Tapping a Scale object zooms the camera onto it.
					if(GUIPressed == false && SelectionTag == "Scale" && Scaling == false && SetPause == false && GUIPressed == false)
					{
						Cam.ScalingCamera = true;
						Cam.ScalePlane = gesture.Selection.transform;
					}
					
					// While zoomed, tapping a registered gadget picks it up. It saves the gadget
					// number, marks the first pickup, and blocks the pickup while the previous
					// gadget's animation is still playing.
					if(Scaling == true && GUIPressed == false)
					{
						
						if(GadgetList.ContainsKey(gesture.Selection.name))
						{
							Gadget_Number = GadgetList[gesture.Selection.name];
							
							PlayerPrefs.SetInt("Gadget_number",Gadget_Number);
							
								if(FirstGadgetTaken == false)
								{
									FirstGadgetTaken = true;
									PlayerPrefs.SetInt("FirstTaken",1);
								}
									
								AnimPlaying = false;
								// The > 0 guard avoids reading index -1 for the first gadget.
								if(Gadget_Number > 0)
								{
									if ( GList.Gadget[Gadget_Number-1].HasAnimation) 
									{
										if(GList.Gadget[Gadget_Number-1].GadgetAnimation.isPlaying)
										{
											AnimPlaying = true;
										}
										else
										{
											AnimPlaying = false;
										}
									}
								}
							
							if(SelectionTag != "Code" && AnimPlaying == false)
							{ 
								 	
							
									// Titanium keys stay in the scene when shown close up.
									if(gesture.Selection.name != "TitaniumKey" && gesture.Selection.name != "TitaniumKey1")
									{
										GList.GadgetDisappear( Gadget_Number);
									}
								
							GList.ShowGadget( Gadget_Number);
							}
						}
						
					}
					
					// An arrow tap moves the camera to that arrow's point. The old arrow shows
					// again and the new one hides.
					if(Scaling == false && Coding == false && Showing == false && GUIPressed == false)
					{
						if(SelectionTag == "CameraChangePosition")
						{
						currentarownumber = arownumber;
						
						// Every object tagged CameraChangePosition must be one of ArrOfArrows, or
						// this lookup throws.
						arownumber = ArowList[gesture.Selection.name];
						
						ArrOfArrows[arownumber].SetActive(false);
						ArrOfArrows[currentarownumber].SetActive(true);
						
						Vector3 NewCamPoint = ArrPointofChangaPosition[arownumber];
						
						Cam.ElsePivot.position = NewCamPoint;
						Cam.CameraChangePosition();
						}
					}
				}	
		
		}//if gesture.Selection != null - eds
		
	}//procedure: OnTapMain - ends
	
	/// <summary>
	/// Closes the keypad menu if there is one, shows the pause panel and an interstitial, hides the
	/// hint button, sets SetPause and clears SetTitan.
	/// </summary>
	void Pause() 
	{	
		if(GList.HasHitanium == true)
		{
			if(GList.TitaniumMenu.activeSelf == true)
			{
				GList.TitaniumMenu.SetActive(false);
			}
		}
			PauseButton.SetActive(false);
			PauseObject.gameObject.SetActive(true);
			
			SochoSdk.Instance.ShowInterstitial();
			
		HintButton.SetActive(false);
		SetPause = true;
		if(SetTitan == true)
		{
			SetTitan = false;
		}
	}
	
	/// <summary>
	/// Places the map arrow on the current point's marker and turns it to the camera's yaw. It then
	/// shows one goal marker with its text, chosen from progress. For example, if gadget 5 is used,
	/// it shows MapGadgets[6] and the name of gadget 6.
	/// </summary>
	void ShowMap()
	{
		if(BackButton.gameObject.activeSelf == true)
		{
			BackButton.gameObject.SetActive(false);
		}
	HintButton.SetActive(false);
	Map.SetActive(true);
	
	Vector3 MapRotation = Vector3.zero;
	
	Vector3 MapPosition;
	Quaternion PlayerRotation;
	
	MapPosition = MapPlayerPositions[arownumber].transform.position;
	
	PlayerRotation = GList.MCamera.rotation;
	
	MapArrow.transform.position = MapPosition;
	
	// Only the yaw is kept, so the map arrow lies flat whatever the camera's pitch.
	MapRotation.y = PlayerRotation.eulerAngles.y;
	
	PlayerRotation.eulerAngles = MapRotation;
	MapArrow.transform.localRotation = PlayerRotation;
	
	if(FirstGadgetTaken == false)
	{
		MapGadgets[0].SetActive(true);
		MapNeedToFind.gameObject.SetActive(true);
		MapNeedToFind.text = "Need to find : magnet";
	}
	else if(GList.Gadget[Gadget_Number].GadgetUsed == false)
	{
		MapEvents[Gadget_Number].SetActive(true);
		MapNeedToFind.gameObject.SetActive(true);
		MapNeedToFind.text = MapEventsNames[Gadget_Number];
	}
	else if(Gadget_Number != 13)
	{
		// Gadget 14 goes through three goals: the switch while switch 43 is off, the password
		// while the switch is on but the password is unbroken, then the next gadget.
		if(Gadget_Number == 14 && GList.Switches[43].SwitchOnOF == false)
		{
		MapEvents[14].SetActive(true);
		MapNeedToFind.gameObject.SetActive(true);
		MapNeedToFind.text = "turn on the switch";
		}
		else if(Gadget_Number == 14 && GList.Switches[43].SwitchOnOF == true && PassworBrocken == false)
		{
		MapPassword.SetActive(true);
		MapNeedToFind.gameObject.SetActive(true);
		MapNeedToFind.text = "crack the password";
		}else
		{
		MapGadgets[Gadget_Number + 1].SetActive(true);
		MapNeedToFind.gameObject.SetActive(true);
		
		string GadgetName;
		
				// Uses Gadget_Name when it is set, and the object's name otherwise.
				if(GList.Gadget[Gadget_Number + 1].Gadget_Name != string.Empty)
				{
				GadgetName = GList.Gadget[Gadget_Number + 1].Gadget_Name;
				}
				else
				{
				GadgetName = GList.Gadget[Gadget_Number + 1].Gadget.name;
				}
		
					MapNeedToFind.text = "Need to find : " + GadgetName;
		}
	}
	else if(Gadget_Number == 13 && CodeBarsOpen == false)
	{
		MapCodeBar.SetActive(true);
		MapNeedToFind.gameObject.SetActive(true);
		MapNeedToFind.text = "Need to find :  numbers";
	}
	else
	{
		MapGadgets[Gadget_Number + 1].SetActive(true);
		MapNeedToFind.gameObject.SetActive(true);
		
		string GadgetName;
		
				if(GList.Gadget[Gadget_Number + 1].Gadget_Name != string.Empty)
				{
				GadgetName = GList.Gadget[Gadget_Number + 1].Gadget_Name;
				}
				else
				{
				GadgetName = GList.Gadget[Gadget_Number + 1].Gadget.name;
				}
		
					MapNeedToFind.text = "Need to find : " + GadgetName;
	}
	}
	
	// Use this for initialization
	void Start () {
		// Restores progress flags from PlayerPrefs. A missing FirstTaken key sends the intro hint
		// instead.
		if(PlayerPrefs.HasKey("FirstTaken"))
		{
			FirstGadgetTaken = true;
		}else
		{
			GameObject.Find("Hints").SendMessage("prisonIntro");
		}
	// GetInt returns 0 when the key is missing, so a fresh game starts at gadget 0.
	Gadget_Number = PlayerPrefs.GetInt("Gadget_number");
	if(PlayerPrefs.HasKey("FirstTaken") == true)
		{
			FirstGadgetTaken = true;
		}
		// Makes sure the Used key exists before GList reads saved progress.
		if(PlayerPrefs.HasKey("Used") == false)
		{
		PlayerPrefs.SetInt("Used",0);
		}
		
	GList.ReadPlayerPrefs();
	
 	Password = "escape3d";
	
	// Starts at point 12, the same fallback CamChangePosition uses, and hides that point's arrow.
	arownumber = 12;
	ArrOfArrows[12].SetActive(false);
	
	PlayerPrefs.SetInt("PrisonIsNotNew",1);
	
	MapEventsNames = new string[]{"Use the magnet to find a key",
								"use the key to open some door",
								"use the cheese to find a mouse","use the nail to open some door","use the key to open some door",
								"use the lockpick to open some door","wet the paper","use the wet paper to clean something",
								"use the card to open some doors","Sharp the weight plate, using the stone","Need to cut something","use screwdriwer to unscrew something",
								" dig something ","Connect contacts with wires","Connect contacts with wires","","use the rope to climb up"};
								
	for(int i=0;i<ArrOfArrows.Length;i++)
	{
		ArowList[GetArow(i).name] = i;
	}
		
		 Half_Of_Screen_Width = GUISettings.MyScreen.x / 2;
        Half_Of_Screen_Height = GUISettings.MyScreen.y / 2;
		
		// The four dictionaries share one loop index, so one number names the same gadget in each
		// GList array.
		for(int i=0;i<GList.GadgetsCount();i++)
		{
			GadgetList[GList.GetGadget(i).name] = i;
			
			MenuGadgetList[GList.GetMenuGadget(i).name] = i;
			EventGadgetList[GList.GetEventGadget(i).name] = i;
			ShowGadgetList[GList.GetShowGadget(i).name] = i;
		}

		for(int i=0;i<GList.Switches.Length;i++)
		{
			SwitchesList[GList.GetSwitch(i).name] = i;
		}
		
		for(int i=0;i<GList.CodeBars.Length;i++)
		{
			BarList[GList.GetCodeBars(i).name] = i;
		}
	}
	
	/// <summary>
	/// Closes the keypad and the gadget name label, resets the entry and the keypad and close-up
	/// flags, and shows the back button. It runs from the "Off" key, and after a correct code with
	/// a 0.5 s delay.
	/// </summary>
	void TitaniumOff()
	{
		GList.GadgetName.gameObject.SetActive(false);
		GList.TitaniumMenu.SetActive(false);
		GList.Titaniumtext.text = string.Empty;
		CodeCount = 0;
		SetTitan = false;
		Showing = false;
		BackButton.gameObject.SetActive(true);
	}
	
	/// <summary>
	/// Pauses and freezes the camera, then opens the map after 0.15 s. HideMap undoes both.
	/// </summary>
	void tsShowHint()
	{
		SetPause = true;
		Cam.MovingCamera = false;	
		Invoke("ShowMap",0.15f);
	}
	
	// Update is called once per frame
	void Update () {
	
	
	}
	
	/// <summary>
	/// Runs through Invoke from OnTapMain, 0.1 s after a close-up view closes.
	/// </summary>
	void UscalingCam()
	{
		Cam.UscalingCamera = true;
	}
}
