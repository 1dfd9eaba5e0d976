/*
 * Turns touch and tap events into game actions on a GadgetsList (GList) and a Camera_Move (Cam).
 * Start sets one per-scene flag from the loaded scene name and builds name-to-index dictionaries
 * from GList, and those flags then change the drop rules, tap rules and hint targets. A menu
 * gadget is dragged from OnFingerDown through OnDrag to OnFingerUp, which share Gadget_Number,
 * dragFingerIndex and Menu_Gadget_Start_Position; on release it is either used up on its event
 * gadget or put back where it started. Taps drive the pause menu, a code-entry panel, level jumps
 * and gadget pick-up, while ShowHint and tsShowHint aim an arrow or the camera at the next target.
 * Scene changes are delayed: LevelName is set first, and LoadLevel runs later through Invoke.
 */
using UnityEngine;
using System.Collections.Generic;

public class Pleyer_Menu : MonoBehaviour {
	public Camera_Move Cam;
	public GadgetsList GList;
	/// <summary>
	/// Name-to-index maps filled in Start from GList. The keys are GameObject names, so if two
	/// objects share a name, the later index wins.
	/// </summary>
	private Dictionary <string , int> GadgetList = new Dictionary <string,int> ();
	private Dictionary <string , int> MenuGadgetList = new Dictionary <string,int> ();
	private Dictionary <string , int> EventGadgetList = new Dictionary <string,int> ();
	private Dictionary <string , int> ShowGadgetList = new Dictionary <string,int> ();
	/// <summary>
	/// Maps each switch object's name to its index in GList.Switches.
	/// </summary>
	private Dictionary <string , int> SwitchesList = new Dictionary <string,int> ();
	public Transform Menu_Plane;
	public GameObject PauseButton;
	public GameObject PauseObject;
	public GameObject PauseActiveButton;
	public Transform ResumeButton;
	public Transform MainMenuButton;
	public Transform RestartButton;
	public Transform SounOffButton;
	public GameObject ActiveButton;
	public GameObject HintButton;
	public Transform BackButton;
	public TextMesh SoundText;
	public GameObject HintArrow;
	public GameObject HA;
	/// <summary>
	/// Index of the gadget currently being dragged, shown or hinted at. Drag, tap and hint code all
	/// read and overwrite it.
	/// </summary>
	public int Gadget_Number;
	public int SwitchNumber;
	/// <summary>
	/// World position recorded at finger down, so a failed drop can put the menu gadget back there.
	/// </summary>
	private Vector3 Menu_Gadget_Start_Position;
	private float Half_Of_Screen_Width;
	private float Half_Of_Screen_Height;
	public bool Coding;
	/// <summary>
	/// Index of the finger that started the drag. Drag updates and releases from any other finger
	/// are ignored.
	/// </summary>
	private int dragFingerIndex;
	private int dragFinger;
	public bool FirstGadgetTaken;
	public bool MenuDragging;
	public bool SetPause;
	public bool SetTitan;
	public bool Scaling;
	public bool Showing;
	public bool GUIPressed;
	private string LevelName;
	/// <summary>
	/// Number of keys pressed in the current code entry. It is reset by "C" and by TitaniumOff.
	/// </summary>
	private int CodeCount ;
	/// <summary>
	/// Index into GList.TitaniumCode of the next code expected. It goes up by one on each match.
	/// </summary>
	private int CodeNumber = 0;
	/// <summary>
	/// Scene flags. Start sets at most one of them, from the loaded scene name.
	/// </summary>
	public bool lev11;
	private bool lev12;
	private bool lev02;
	private bool lev03;
	private bool lev05;
	private bool lev06;
	private bool lev07;
	private bool lev08;
	private bool lev09;
	private bool levA1;
	private bool LevA3;
	private bool levA4;
	private bool LevA5;
	private bool AnimPlaying;
	private SochoSdk sochoSdk;
	/// <summary>
	/// Reads LevelName when it runs, not when it is scheduled. Callers set LevelName before calling
	/// Invoke("LoadLevel", delay).
	/// </summary>
	void LoadLevel(){
		
		Application.LoadLevel (LevelName);	
	}
	

	void Update () {

	}

	/// <summary>
	/// Runs only in the Updated phase, only while a menu drag is active and the game is not paused,
	/// and only for the finger that began the drag. The screen position becomes GUI space centred
	/// on zero: with Screen.width 1000 and MyScreen.x 800, a finger at x=750 gives 750/1000*800-400
	/// = 200.
	/// </summary>
	void OnDrag(DragGesture gesture) {
		if (HintArrow.activeSelf) {
						HintArrow.SetActive (false);
		}
		
		if (gesture.Phase == ContinuousGesturePhase.Updated &&
		    MenuDragging && !SetPause && gesture.Fingers [0].Index == dragFingerIndex) {
			Vector3 vec = GList.GetMenuGadget (Gadget_Number).localPosition ;
			vec.x = gesture.Position.x / Screen.width * GUISettings.MyScreen.x  -Half_Of_Screen_Width ;
			vec.y = gesture.Position.y / Screen.height * GUISettings.MyScreen.y  -Half_Of_Screen_Height  ;
			GList.GetMenuGadget (Gadget_Number).localPosition = vec;
						
		} 

	}

	/// <summary>
	/// Only the first matching branch runs. A drag starts only when no drag is already active and
	/// the touched object's name is a menu gadget key. A button press shows a highlight 0.5 units
	/// nearer on z, while a number key's highlight sits 0.5 units further. A touch on nothing
	/// clears GUIPressed, which OnTapMain checks so that taps beginning on GUI don't zoom the
	/// camera.
	/// </summary>
	void OnFingerDown(FingerDownEvent e) {
		if (e.Selection != null) {
			if (HintArrow.activeSelf) {
				HintArrow.SetActive (false);
			}
		
			if (e.Selection.name != "Menu_Plane" && !MenuDragging &&
			    MenuGadgetList.ContainsKey (e.Selection.name)) {
				MenuDragging = true;
				Gadget_Number = MenuGadgetList [e.Selection.name];
				// Called once here at the start of the drag, and called again on every release
				// path in OnFingerUp.
				GList.ScalePlaneOnOff (Gadget_Number);	
				dragFingerIndex = e.Finger.Index;
				Menu_Gadget_Start_Position = GList.GetMenuGadget (Gadget_Number).position;
				
			} else if (e.Selection.name == "PauseButton") {
				GUIPressed = true;
				Vector3 vec = PauseButton.transform.position;
				vec.z = vec.z - 0.5f;
				PauseActiveButton.transform.position = vec;
				PauseActiveButton.SetActive (true);
			} else if (e.Selection.name == "BackButton") {
				GUIPressed = true;
				Vector3 vec = BackButton.transform.position;
				vec.z = vec.z - 0.5f;
				PauseActiveButton.transform.position = vec;
				PauseActiveButton.SetActive (true);
			} else if (e.Selection.name == "HintButton") {
				GUIPressed = true;
				Vector3 vec = HintButton.transform.position;
				vec.z = vec.z - 0.5f;
				PauseActiveButton.transform.position = vec;
				PauseActiveButton.SetActive (true);
			} else if (e.Selection .tag  == "PauseButtons"  ) {
				Vector3 vec = e.Selection.transform.position;
				vec.z = vec.z - 0.5f;
				ActiveButton.transform.position = vec;
				ActiveButton.gameObject.SetActive (true);
			} else if (e.Selection .tag  == "Numbers"  ) {
				Vector3 vec = e.Selection.transform.position;
				vec.z = vec.z + 0.5f;
				GList.TitaniumActive.transform.position = vec;
				GList.TitaniumActive.SetActive (true);
			}
		} else {
			GUIPressed = false;
		}
	}

	/// <summary>
	/// Because of the else-if, each release hides at most one of the two button highlights.
	/// </summary>
	void OnFingerUp(FingerUpEvent e) {
		if(PauseActiveButton.activeSelf){
			PauseActiveButton.SetActive(false);
		}else if (ActiveButton.activeSelf){
			ActiveButton.SetActive(false);
		}
		if(GList.HasTitaniumActive && GList .TitaniumActive.activeSelf){
			GList.TitaniumActive.SetActive(false);
		}
		// A drop is handled only for the finger that started the drag, and not while paused.
		// Clearing MenuDragging first allows a new drag to start on the next touch.
		if (dragFingerIndex == e.Finger.Index && MenuDragging && !SetPause &&
			MenuDragging && e.Finger.Index == dragFingerIndex) {
						MenuDragging = false;
						RaycastHit hitInfo;
						//Throw a ray towards the screen.
						if (Physics.Raycast (Camera.main.ScreenPointToRay 
		                     (new Vector3 (e.Position.x, e.Position.y, 0)), out hitInfo, 1000)) {
				// Dropping on this gadget's own event object uses it up. The one exception is
				// Level_11, where gadget 1 is sent back to its start until switch 6 is on.
				if(hitInfo.transform == GList.GetEventGadget(Gadget_Number)){
					if(!lev11){
					GList.MenuGadgetDisappear(Gadget_Number);
					GList.ScalePlaneOnOff(Gadget_Number);
					}else if(Gadget_Number != 1){
						GList.MenuGadgetDisappear(Gadget_Number);
						GList.ScalePlaneOnOff(Gadget_Number);
					}else if(GList.Switches[6].SwitchOnOF){
						GList.MenuGadgetDisappear(Gadget_Number);
						GList.ScalePlaneOnOff(Gadget_Number);
					}else{
						GList.GetMenuGadget (Gadget_Number).position = Menu_Gadget_Start_Position;
					}
				}else if(hitInfo.transform == GList.GetAlternativeEventGadget(Gadget_Number)){
					GList.AlternativeEventRun(Gadget_Number);
					LevelName ="Level_A3";
					Invoke ("LoadLevel",1f);
				}else {
					GList.GetMenuGadget (Gadget_Number).position = Menu_Gadget_Start_Position;
				}
				// Runs after every branch of a ray hit, including the branches that already called
				// it above.
				GList.ScalePlaneOnOff(Gadget_Number);
			
						} else {
							GList.GetMenuGadget (Gadget_Number).position = Menu_Gadget_Start_Position;
							GList.ScalePlaneOnOff(Gadget_Number);
						}			
				}

	}




	/// <summary>
	/// Works in layers. The code panel (SetTitan) is handled first. Then the same tap goes on to
	/// the play layer (!SetPause) or the pause-menu layer. So after Pause() runs inside the
	/// SetTitan block, the tap reaches the pause switch, where "PauseButton" falls to default.
	/// </summary>
	void OnTap (TapGesture gesture) {
		if (gesture.Selection == null) {
			return;
		}
	if (HintArrow.activeSelf) {
				HintArrow.SetActive (false);
		}
		
		if (SetTitan) {
			if(gesture.Selection.name == "PauseButton"){
				Pause ();
			}
			if (gesture.Selection .tag  == "Numbers"  ) {
				// "C" clears the entry and "Off" closes the panel. Any other number key appends
				// its own object name to the entry.
				switch (gesture.Selection.name ){
					case "C":
						GList.Titaniumtext.text = string.Empty;
						CodeCount = 0;
						break;
					case "Off":
						TitaniumOff();
						break;
					default:
						GUIPressed = true;
						// The count goes up before the check, so only the first four keys are
						// added. A fifth press makes CodeCount 5, which is not below 5, so it is
						// ignored until the entry is reset.
						CodeCount ++;
						if(CodeCount < 5){
						GList.Titaniumtext.text += gesture.Selection.name ;
							// Compares the whole entry with the current code. On a match it shows
							// a message, closes the panel after 0.5 s, moves on to the next code,
							// and removes the gadget from both the scene and the menu.
							if(GList.Titaniumtext.text == GList.TitaniumCode[CodeNumber]){
								GList.Titaniumtext.text = "Right !";
								Invoke ("TitaniumOff",.5f);
								CodeNumber ++;
								GList.GadgetDisappear(Gadget_Number);
								GList.MenuGadgetDisappear(Gadget_Number);
							}
						}
						break;
				} 
			}
			// Each level key hides the pause button, shows the loading object, closes the panel
			// and loads its scene after one second. Level4 and Level5 also write PlayerPrefs
			// values, and Level5 writes a second key too.
			switch (gesture.Selection.name ){
				case "Level1":

					LevelName ="Level_A1";
					PauseButton.SetActive(false);
					GList.TitaniumLoad.SetActive(true);
					GList.TitaniumMenu.SetActive(false);
					Invoke ("LoadLevel",1f);
					break;
				case "Level2":

					LevelName ="Level_A2";
					PauseButton.SetActive(false);
					GList.TitaniumLoad.SetActive(true);
					GList.TitaniumMenu.SetActive(false);
					Invoke ("LoadLevel",1f);
					break;
				case "Level3":
		
					LevelName ="Level_A3";
					PauseButton.SetActive(false);
					GList.TitaniumLoad.SetActive(true);
					GList.TitaniumMenu.SetActive(false);
					Invoke ("LoadLevel",1f);
					break;
				case "Level4":
				
					LevelName ="Level_A4";
					PauseButton.SetActive(false);
					GList.TitaniumLoad.SetActive(true);
					GList.TitaniumMenu.SetActive(false);
					PlayerPrefs.SetInt("OpenedLevel", 15);
					Invoke ("LoadLevel",1f);
					break;
				case "Level5":
					LevelName ="Level_A5";
					PauseButton.SetActive(false);
					GList.TitaniumLoad.SetActive(true);
					GList.TitaniumMenu.SetActive(false);
					PlayerPrefs.SetInt("OpenedLevel", 16);
					PlayerPrefs.SetInt("BreackLevels", 1);
					Invoke ("LoadLevel",1f);
					break;
				default:
					break;
			} 
		} 
			if (!SetPause) {
			if (gesture.Selection.name == "PauseButton") {
					Pause ();
			}
			if (gesture.Selection.name == "BackButton") {
								// Asks the camera to zoom back out and hides the back button.
								Cam.UscalingCamera = true ;
								BackButton .gameObject.SetActive (false);	
								if (HintArrow.activeSelf) {
										HintArrow.SetActive (false);
								}
							
		}
		
				if (gesture.Selection.name == "HintButton" && !Scaling && !SetPause && !SetTitan) {
						// Sends "helperClicked" with "old" to the scene object named "Hints". This
						// only happens when the camera is not zoomed and no pause or code panel is
						// open.
						GameObject.Find ("Hints").SendMessage ("helperClicked", "old");
				}
			
				// The three code text objects map to GList.Coding slots 0, 1 and 2. Any other name
				// does nothing.
				if (gesture.Selection .tag  == "Code"  ) {
					switch (gesture.Selection .name  ){
						case "CodeText1":
							GList.Coding(0);
							break;
						case "CodeText2":
							GList.Coding(1);
							break;
						case "CodeText3":
							GList.Coding(2);
							break;
						default:
							break;
					}				
				}
			} else if (SetPause) {
			switch (gesture.Selection.name  ){
				case "PauseToMainMenuButton":
					// In Level_A15 this button only clears SetPause and does not leave the scene.
					if(Application.loadedLevelName != "Level_A15"){
						Application.LoadLevel("main");
					}
					SetPause = false;
					break;
					case "ResumeButton":
					
						// Resume shows the hint button when the camera is not zoomed and the back
						// button when it is. It also turns camera movement back on.
						PauseObject.SetActive (false);
						PauseButton.SetActive (true);
						SetPause = false;
						Cam.MovingCamera = true;
						if(!Scaling){
							HintButton.SetActive (true);
						}
						if (Scaling){
							BackButton.gameObject.SetActive (true);	
						}
						break;
					case "SoundOffButton":
					
						// The label text itself serves as the sound state. Pause rewrites the
						// label from AudioListener.volume so the two match.
						if(SoundText .text  == "sound:off"){
							SoundText .text = "sound:on";
							AudioListener.volume = 1f;
						}else {
							SoundText .text = "sound:off";
							AudioListener.volume = 0.0f;
						}
						break;
					case "RestartButton":
						// Reloads the current scene by index.
						Application.LoadLevel(Application.loadedLevel);
						
						break;
					default:
						break;
				}
			}
		}
	/// <summary>
	/// Handles taps on scene objects. While a gadget is being shown, any tap first sends it back to
	/// the menu. Then come camera zoom and the code plane. While zoomed in, a tap can open an
	/// object, flip a switch or pick up a gadget. When not zoomed, coding or showing, a tap can
	/// move the camera or change the level.
	/// </summary>
	void OnTapMain(TapGesture gesture) {
		if (gesture.Selection != null) {
			if (HintArrow.activeSelf) {
				HintArrow.SetActive (false);
			}
			if(!SetPause){
			if(Showing ){
					GList. MenuGadgetAppear (Gadget_Number);
					if (HintArrow.activeSelf) {
						HintArrow.SetActive (false);
					}
					if(!FirstGadgetTaken){
						FirstGadgetTaken = true;
					}
				// The two TitaniumKey gadgets stay shown. For any other gadget, the shown copy is
				// hidden and the camera zooms out 0.1 s later.
				if(GList.Gadget [Gadget_Number ].Gadget .name != "TitaniumKey" &&
				GList.Gadget [Gadget_Number ].Gadget .name != "TitaniumKey1" ){
					GList.ShowGadgetDisappear (Gadget_Number);
						BackButton .gameObject.SetActive (false);
						Invoke ("UscalingCam",.1f);
					}
		
						
			}	
			if(gesture.Selection.tag == "Scale"){
				// Zooms only when not already zoomed, not paused, and when the finger did not go
				// down on a GUI button.
				if(!Scaling && !SetPause  && !GUIPressed){
				
						Cam.ScalingCamera = true ;
						Cam.ScalePlane = gesture.Selection.transform ;
				}
			}else  if (gesture.Selection.tag == "Code" && !Coding ) {
						// Opens the code plane by moving it down 1000 on y. Gadget_Number switches
						// to the gadget named "Code", so GadgetList needs that key.
						PauseButton.SetActive (false);
						Coding = true;
						Gadget_Number = GadgetList ["Code"];
						Vector3 pos = GList.CodePlane.position;
						pos.y -= 1000;
						GList.CodePlane.position = pos;
						BackButton .gameObject.SetActive (false);	
			} 
			if (Scaling && !GUIPressed){
	
				if(gesture.Selection.tag == "SelfOpen"){
					Gadget_Number = EventGadgetList [gesture.Selection.name];
					// Opens the object only if the camera is zoomed onto that gadget's own scale
					// plane, which is checked by comparing positions.
					if(Cam.ScalePlane.transform.position == GList.Gadget[Gadget_Number].ScaleCameraPlane.transform.position){
					GList.SelfOpenGadget(Gadget_Number);
					}
				}else if(gesture.Selection.tag == "Switch"){
					if(SwitchesList.ContainsKey(gesture.Selection.name)){
					SwitchNumber = SwitchesList [gesture.Selection.name];
						// Toggles the switch unless every condition holds. For example, in
						// Level_12 with SwitchNumber 1, Gadget_Number 2 and switch 2 on, all four
						// tests are false and the tap does nothing.
						if(!lev12 || SwitchNumber != 1 || Gadget_Number <= 0 	||	!GList.Switches[2].SwitchOnOF){
							GList.SwitchOnOff(SwitchNumber);
						}
					}
				}else if(GadgetList.ContainsKey(gesture.Selection.name)){
					Gadget_Number = GadgetList[gesture.Selection.name];
					// Checks the previous gadget's animation. While it plays, the gadget is not
					// picked up. Index 0 has no previous gadget, so nothing holds it back.
					AnimPlaying = false;
					if(Gadget_Number>0 && GList.Gadget[Gadget_Number-1].HasAnimation){
						if(GList.Gadget[Gadget_Number-1].GadgetAnimation.isPlaying){
							AnimPlaying = true;
						}else{
							AnimPlaying = false;
						}
					}
				// Outside Level_11, a gadget is picked up only when the previous gadget is not
				// animating, and it is removed from the scene unless it is a TitaniumKey. In
				// Level_11 there is no animation check, and gadget 2 can only be shown once switch
				// 6 is on.
				if(gesture.Selection.tag != "Code"){
						if(!lev11){
							if(!AnimPlaying){
							if(HintArrow.activeSelf){
								HintArrow.SetActive(false);
							}
							if(gesture.Selection.name != "TitaniumKey" &&
							   gesture.Selection.name != "TitaniumKey1" ){
						GList.GadgetDisappear (Gadget_Number);
						}
					GList.ShowGadget (Gadget_Number); 
				}
			}else if (Gadget_Number != 2){
						GList.ShowGadget (Gadget_Number); 
				if(gesture.Selection.name != "TitaniumKey" && 
				   gesture.Selection.name != "TitaniumKey1"){
							GList.GadgetDisappear (Gadget_Number);
				}
			}else if (GList.Switches[6].SwitchOnOF){
							GList.ShowGadget (Gadget_Number); 
					}
				}
			}
			}
			if (!Scaling && !Coding && !Showing) {
				if (gesture.Selection.tag == "CameraChangePosition") { 
					Cam .CameraChangePosition();
				} if (gesture.Selection.tag == "LevelChanging") { 
					GList.ChangeLevel ();
					Cam.MovingCamera  = false;
				} 
			}
		}
	}
	}



	/// <summary>
	/// Closes the code panel, opens the pause menu, clears SetTitan and makes the sound label match
	/// the current volume.
	/// </summary>
	void Pause(){

		if(GList.HasHitanium && GList.TitaniumMenu.activeSelf){
			GList.TitaniumMenu.SetActive(false);
		}
		PauseButton.SetActive (false);
		PauseObject.gameObject.SetActive (true);
		HintButton.SetActive (false);
		SetPause = true;
		if (SetTitan) {
			SetTitan = false ;
		}
		if (AudioListener.volume  == 0f) {
			SoundText.text = "sound:off";	
		} else {
			SoundText.text = "sound:on";	
		}
	}

	/// <summary>
	/// Picks a world target from the per-scene flags and turns it into a viewport point from 0 to
	/// 1, then into GUI space centred on zero. For example, viewport (0.75, 0.5) with MyScreen
	/// (800, 600) gives (200, 0). The arrow is then parented to HA at zero offset and shown, and
	/// the camera's hint flags are cleared.
	/// </summary>
	public void ShowHint() {
		Vector3 theElsePos;
		Vector3 theViewPos;
		Vector3 AH;

		// Before any gadget has been taken, the target is gadget 0 raised by 0.2. Level_A5 and
		// Level_A3 instead use gadget 1 with a downward y offset of 99.8.
		if(!FirstGadgetTaken){
				theElsePos = GList.Gadget[0].Gadget.position; 
				theElsePos.y +=  0.2f;
				if(LevA5){
					theElsePos = GList.Gadget[1].Gadget.position; 
					theElsePos.y -=  99.8f;
				}
				
				if(LevA3){
					theElsePos = GList.Gadget[1].Gadget.position; 
					theElsePos.y -=  99.8f;
				}
				print (theElsePos);
				theViewPos = Camera.main.WorldToViewportPoint(theElsePos);
		} else {
			// The default target is the next gadget. After the last gadget it is the world origin,
			// and the level rules below may still offset it.
			if(Gadget_Number < GList.Gadget.Length -1){
				theElsePos = GList.Gadget[Gadget_Number + 1].Gadget.position; 
			}else {
				theElsePos = Vector3.zero;
			}
			// The first matching condition wins, so order matters. For example, Level_11 gadget 0
			// with switch 6 off is handled at the first Level_11 test, before the switch-on test.
			if(lev05){
					if(Gadget_Number == 0 || Gadget_Number == 1){
						theElsePos.y -= 99.2f ;
					}else {
						theElsePos.y -= 99.8f ;
					}
			}else if (lev03 && Gadget_Number == 1){
				theElsePos.y += .2f ;
			}else if (lev06 && Gadget_Number == 0){
				Vector3 cheker = GList.Gadget[1].Gadget.position;
				if(cheker.y > 100){
					theElsePos = GList.AlternativeScalePlane.position;
				}else {
				theElsePos = GList.Gadget[1].Gadget.position; 
				theElsePos.y += 0.21f;
				}
			}else if(lev06 && Gadget_Number == 1){
				Vector3 cheker = GList.Gadget[2].Gadget.position;
				if(cheker.y < 90){
					theElsePos = GList.Gadget[2].Gadget.position; 
					theElsePos.y += 0.2f;
				}else{
					theElsePos.y -= 99.8f ;
				}
			}else if (lev06 && Gadget_Number == 3 || lev08 && Gadget_Number == 0){
				theElsePos.y += 0.1f;
			}else if (lev07){
				if(Gadget_Number == 1){
					theElsePos.y -=  2633.5f;
				}else if (Gadget_Number == 2){
					Vector3 cheker = GList.Gadget[2].Gadget_After_Event.position;
					if(cheker.y > 100){
						theElsePos = GList.AlternativeScalePlane.position;
					} else {
						theElsePos = GList.MoreScalePlane.position;
					}
				}else {
					theElsePos.y -= 99.8f ;
				}
			}else if (lev11 && (Gadget_Number == 0 || Gadget_Number == 1) && !GList.Switches[6].SwitchOnOF ){
					theElsePos = GList.Switches[6].Switch.position ;
					theElsePos.y += .2f;
			}else if (lev11 && Gadget_Number == 0 && GList.Switches[6].SwitchOnOF ){
					Vector3 cheker = GList.Gadget[0].Gadget_After_Event.transform.position;
					if(cheker.y > 99){
						theElsePos = GList.TitaniumLoad.transform.position;
					} else {
						theElsePos = GList.Gadget[1].Gadget.position ;
						theElsePos.y += .4f;
					}
			}else if (lev11 && Gadget_Number == 1 && GList.Switches[6].SwitchOnOF ){
					Vector3 cheker = GList.Gadget[1].Gadget_After_Event.position;
					if(cheker.y < 100){
					theElsePos = GList.Gadget[2].Gadget.position;
					theElsePos.y += .2f;
					}else {
						theElsePos.y -= 99.8f ;
					}
			}else if (lev12 && Gadget_Number == 1){
					Vector3 cheker = GList.Gadget[1].Gadget_After_Event.position;
					if(cheker.y > 100){
						theElsePos = GList.Gadget[1].Event_Gadget.position;
						theElsePos.y += .4f;
					}else if (!GList.Switches[1].SwitchOnOF){
						theElsePos = GList.Switches[1].Switch.position ;
						theElsePos.y += .4f;
					}else {
						theElsePos = GList.Gadget[2].Gadget.position;
						theElsePos.y += 100.5f;
					}
			}else if (lev11 && Gadget_Number == 2 && GList.Switches[6].SwitchOnOF  && 
				          !GList.Switches[4].SwitchOnOF){
					Vector3 cheker = GList.Gadget[3].Gadget.position;
					if(cheker.y < 100){
						theElsePos = GList.Switches[4].Switch.position ;
						theElsePos.y += .2f;
					}else {
						theElsePos.y -= 99.8f ;
					}
			}else if (levA1 && Gadget_Number == 1){
					theElsePos = GList.Gadget[2].Gadget.position;
					theElsePos.y += 0.1f;
			}else if (LevA3 && Gadget_Number == 2){
					Vector3 cheker = GList.Gadget[2].Gadget_After_Event.position ;
					if(cheker.y > 100){
						theElsePos = GList.Gadget[2].Event_Gadget.position ;
						theElsePos.y += .2f;
					} else {
						theElsePos.y -= 99.8f ;
					}
			}else if (levA4 && Gadget_Number == 0){
						Vector3 cheker = GList.Gadget[1].Gadget.position;
						if(cheker.y < 100){
							theElsePos = GList.Gadget[1].Gadget.position;
							theElsePos.y += 0.2f;
						}else{
					theElsePos.y -= 99.8f ;
				}
			}else if (LevA5){
					if(GList.Gadget[5].Gadget.position.y < 1.5f){
						theElsePos.y += 0.2f;
					} else {
					theElsePos.y -= 99.8f ;
					}
			}else {
					theElsePos.y -= 99.8f ;
			}
			print("Gadget position "+theElsePos);
		theViewPos = Camera.main.WorldToViewportPoint(theElsePos);
		}
		AH = Vector3.one;
		AH.x = theViewPos.x  * GUISettings.MyScreen.x  - GUISettings.MyScreen.x/2;
		AH.y = theViewPos.y  * GUISettings.MyScreen.y  - GUISettings.MyScreen.y/2;
		HA.transform.localPosition = AH;
		HintArrow.transform.parent = HA.transform ;
		HintArrow.transform.localPosition = Vector3.zero;
		HintArrow.SetActive (true);
		Cam.hint = false;
		Cam.showhint = false;
	}

	/// <summary>
	/// Sets the scene flag, then builds the name maps. Every tap handler that looks up a name
	/// relies on these maps, so they must be filled before input arrives.
	/// </summary>
	void Start () {
		// This key is "BL", while the level jump above writes "BreackLevels", so the two keys
		// differ.
		int BreackLeves = PlayerPrefs.GetInt ("BL");
		switch (Application.loadedLevelName ){
			case "Level_A2":
				// In Level_A2, when the stored value is 1, the scene starts with gadget 0 removed
				// and gadget 3 already in the menu.
				if(BreackLeves == 1){
					GList.GadgetDisappear(0);
					Gadget_Number = 3;
					GList.MenuGadgetAppear (Gadget_Number);
				}
				break;
			case "Level_11":
				lev11 = true ;
				break;
			case "Level_12":
				lev12 = true ;
				break;
			case "Level_A3":
				// Entering Level_A3 stores FindBL as 1.
				PlayerPrefs .SetInt("FindBL",1);
				LevA3 = true ;
				break;
			case "Level_02":
				lev02 = true ;
				break;
		
			case "Level_03":
				lev03 = true ;
				break;
			case "Level_05":
				lev05 = true ;
				break;
			case "Level_06":
				lev06 = true ;
				break;
			case "Level_07":
				lev07 = true ;
				break;
			case "Level_08":
				lev08 = true ;
				break;	
			case "Level_09":
				lev09 = true ;
				break;
			case "Level_A1":
				levA1 = true ;
				break;
			case "Level_A4":
				levA4 = true;
				break;
			case "Level_A5":
				LevA5 = true;
			break;
			default:
			break;
				
		}
		// Half of the GUI reference size. OnDrag uses it to centre drag positions on zero.
		Half_Of_Screen_Width = GUISettings.MyScreen.x/2 ;
		Half_Of_Screen_Height = GUISettings.MyScreen.y/2 ;
		// Each gadget index adds four entries, one per object role, so a name lookup in any map
		// gives back the shared index.
		for (int i = 0; i < GList.GadgetsCount (); i ++) {
			GadgetList [GList.GetGadget (i).name] = i;
			MenuGadgetList [GList.GetMenuGadget (i).name] = i;
			EventGadgetList [GList.GetEventGadget (i).name] = i;
			ShowGadgetList [GList.GetShowGadget (i).name] = i;
		}
		for (int i = 0; i < GList.Switches.Length ; i ++) {
			SwitchesList [GList.GetSwitch (i).name] = i;
		}
	}
	/// <summary>
	/// Closes the code panel, clears the entry and the Showing state, and shows the back button. It
	/// is also called by name through Invoke after a correct code.
	/// </summary>
	void TitaniumOff(){
		GList.GadgetName.gameObject.SetActive (false);
		GList.TitaniumMenu.SetActive(false);
		GList.Titaniumtext.text = string.Empty;
		CodeCount = 0;
		SetTitan = false;
		Showing = false;
		BackButton.gameObject.SetActive (true);	
	}
	
	/// <summary>
	/// Chooses which plane the camera zooms to for a hint. The choice uses the same per-scene flags
	/// and gadget heights as ShowHint, and the first matching branch wins. Before any gadget has
	/// been taken, the target is FirstGadgetPlane. The method always ends by starting the zoom and
	/// setting Cam.hint.
	/// </summary>
	void tsShowHint() {
		if(FirstGadgetTaken){
			if(lev02 && Gadget_Number ==4){
				Cam.ScalePlane = GList.AlternativeScalePlane;
			} else if(lev03 && Gadget_Number ==2){
					Vector3 cheker = GList.Gadget[2].Gadget_After_Event.position;
				if(cheker.y < 100){
					Cam.ScalePlane = GList.AlternativeScalePlane;
				} else {
					Cam.ScalePlane = GList.Gadget[Gadget_Number ].ScaleCameraPlane;
				}
			} else if(lev07 && Gadget_Number ==2){
				Vector3 cheker = GList.Gadget[2].Gadget_After_Event.position;
				if(cheker.y > 100){
					Cam.ScalePlane = GList.Gadget[2].ScaleCameraPlane;
				} else {
					Cam.ScalePlane = GList.Gadget[3].ScaleCameraPlane;
				}
			}else if(lev09 && Gadget_Number ==0){
				Cam.ScalePlane = GList.AlternativeScalePlane;
			}else if( lev11 && Gadget_Number ==0 && !GList.Switches[6].SwitchOnOF){
				Cam.ScalePlane = GList.AlternativeScalePlane;
			}else if(lev11 && Gadget_Number ==0 && GList.Switches[6].SwitchOnOF){
			Vector3 cheker = GList.Gadget[0].Gadget_After_Event.position;
			if(cheker.y < 99){
				Cam.ScalePlane = GList.MoreScalePlane;
			} else {
				Cam.ScalePlane = GList.Gadget[Gadget_Number ].ScaleCameraPlane;
			}
			}else if(lev11 && Gadget_Number ==1 && GList.Switches[6].SwitchOnOF){
				Vector3 cheker = GList.Gadget[1].Gadget_After_Event.position;
				if(cheker.y < 100){
					Cam.ScalePlane = GList.OneMoreScalePlane;
				} else {
					Cam.ScalePlane = GList.Gadget[Gadget_Number ].ScaleCameraPlane;
				}
			}else if(lev11 && Gadget_Number ==2 && GList.Switches[6].SwitchOnOF){
					Vector3 cheker = GList.Gadget[3].Gadget.position;
					if(cheker.y > 100){
						Cam.ScalePlane = GList.SecondMoreScalePlane;
					} else if(GList.Switches[4].SwitchOnOF) {
						Cam.ScalePlane = GList.Gadget[3].ScaleCameraPlane;
					} else {
						Cam.ScalePlane = GList.AlternativeScalePlane;
					}
			}else if (levA1 && !Cam.FirstPos && Gadget_Number == 1){
				Cam.ScalePlane = GList.AlternativeScalePlane;
			}else if (LevA3 && Gadget_Number == 2){
				Vector3 cheker = GList.Gadget[3].Gadget.position;
				if(cheker.y < 100){
					Cam.ScalePlane = GList.AlternativeScalePlane;
				} else {
					Cam.ScalePlane = GList.Gadget[Gadget_Number ].ScaleCameraPlane;
				}
			}else if (levA4 && Gadget_Number == 0){
				Vector3 cheker = GList.Gadget[1].Gadget.position;
				if(cheker.y > 90){
					Cam.ScalePlane = GList.AlternativeScalePlane;
				}else {
				Cam.ScalePlane = GList.MoreScalePlane;
				}
			}else if (LevA5 && Gadget_Number == 4){
				if(GList.Gadget[5].Gadget.position.y > 1.5f){
					Cam.ScalePlane = GList.AlternativeScalePlane;
				}else {
				Cam.ScalePlane = GList.Gadget[Gadget_Number ].ScaleCameraPlane;
				}
			}else {
			Cam.ScalePlane = GList.Gadget[Gadget_Number ].ScaleCameraPlane;
		}
		}else {
			Cam.ScalePlane = GList.FirstGadgetPlane;
		}
		Cam.ScalingCamera = true ;
		Cam.hint = true;
	}
	/// <summary>
	/// Scheduled by OnTapMain 0.1 s after a shown gadget goes back to the menu, so the camera zooms
	/// out after the gadget is hidden.
	/// </summary>
	void UscalingCam(){
		Cam.UscalingCamera = true ;
	}
}
