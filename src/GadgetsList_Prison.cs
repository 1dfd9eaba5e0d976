/*
 * Runs the gadget and switch puzzle of a level. Gadgets move through states: lying in the scene,
 * picked into the menu, shown close up, and used on their event object. Switches toggle between
 * two animated states. Most objects are hidden or revealed by shifting them 100 units in y rather
 * than deactivating them, so every raise must be matched by a lowering. Progress is kept in
 * PlayerPrefs (switch states as a string of digits, the current gadget index and whether it was
 * used, plus code-bar and password flags), and ReadPlayerPrefs replays those saves to rebuild the
 * scene. Using the final gadget starts a chain of timed Invokes that turns the camera, opens the
 * door, clears the saved keys, and then shows a congratulation screen or loads another scene.
 */
using UnityEngine;
public class GadgetsList_Prison : MonoBehaviour
{
    /// <summary>
    /// Ordered chain: using gadget i reveals gadget i+1 in MenuGadgetDisappear, and the saved
    /// Gadget_number is an index into this array.
    /// </summary>
    [SerializeField]
    public GadgetType1 [] Gadget;
    /// <summary>
    /// Indexed the same way as the characters of the saved "Switches" string and
    /// PlayerPrefsSwitches; indices 39, 40 and 43 are also tested directly in ReadPlayerPrefs.
    /// </summary>
    [SerializeField]
    public SwitchesType1 [] Switches;
    public Transform FirstGadgetPlane;
   
    public AudioSource TakeGadgetAudio;
    public ParticleSystem TakeGadgetParticle;
    public TextMesh [] CodeText;
    public string CodeNumber;
    public Transform CodePlane;
    public AudioSource CodeClickAudio;
    public Pleyer_Menu_Prison Menu;
    public Camera_Move_Prison CameraMove;
    
    public Transform MCamera;
    
    public TextMesh GadgetName;
    
    public Transform LoadingText;
    public Transform PauseButton;
    
    public Vector3 EndCameraPosition;
    public Vector3 EndAngle;
    /// <summary>
    /// Built from EndAngle in Start; Update turns the camera toward it during the ending.
    /// </summary>
    Quaternion EndCameraRotation;
    /// <summary>
    /// Set by CameraMoveToDoor; while true, Update eases the camera toward EndCameraRotation.
    /// </summary>
    bool LevelEnding;
    public AudioSource DoorAudio;
    public Animation DoorAnimation;
    /// <summary>
    /// Raised once the camera is within 1 degree of the end rotation, so Update plays the door
    /// animation exactly once.
    /// </summary>
    bool CameraMoving=false;
    public bool HasHitanium;
    public GameObject TitaniumMenu;
    public GameObject TitaniumLoad;
    public bool HasTitaniumActive;
    public GameObject TitaniumActive;
    public TextMesh Titaniumtext;
    public string[] TitaniumCode;
    public GameObject ScalePlanesPilows;
    public Transform PilowPrefab;
    public Transform DuvetPrefab;

    public TextMesh[] CodeBarText;
    public Transform[] CodeBars;
    public Animation CodeDoorAnimation;
    public AudioSource CodeDoorAudio;
    public GameObject MonitorPasswording;
    public GameObject MonitorWithExitCode;
    public Transform CodingExitPlane;
    public AudioSource PillowCutAudio;
    public GameObject GadgetsFolder;
    /// <summary>
    /// One entry per switch, where 1 means saved as on; it is sized in Start, so ReadPlayerPrefs
    /// must run after Start.
    /// </summary>
    public int [] PlayerPrefsSwitches;
    public GameObject  CongratulationScreen;
    void Start() 
    {
        PlayerPrefsSwitches =new int[Switches.Length];
        // Assigning eulerAngles turns the inspector's Euler angles into the rotation used at the
        // level's end.
        EndCameraRotation.eulerAngles= EndAngle;
       
       
       
       // Replaces any inspector value with the main camera, which the close-ups and the ending
       // both rely on.
       MCamera=Camera.main.transform;

        // Parenting each close-up object to the camera keeps it at a fixed spot in view while the
        // camera moves.
        for (int counter = 0; counter < Gadget.Length; counter++)
           {
            Gadget[counter].ShowGadet.parent=MCamera;
           }

	}
    
    /// <summary>
    /// Clears this level's progress keys but leaves "WasInPrison", so the first-visit check
    /// survives a finished run.
    /// </summary>
    public void DeletePlayerPrefs()
    {
        PlayerPrefs.DeleteKey("Switches");
        PlayerPrefs.DeleteKey("Gadget_number");
        PlayerPrefs.DeleteKey("Used");
        PlayerPrefs.DeleteKey("CodeBarsOk");
        PlayerPrefs.DeleteKey("PasswordBrocken");
    }

    /// <summary>
    /// Rebuilds the scene from saved progress by replaying the same position shifts and animations
    /// that live play applies, so each step must mirror its live counterpart.
    /// </summary>
    public void ReadPlayerPrefs()
     {
        if (PlayerPrefs.HasKey("Switches"))
           {
            // Zeroing first means switches past the end of a shorter saved string count as off.
            for (int counter = 0; counter < PlayerPrefsSwitches.Length; counter++)
             {
                PlayerPrefsSwitches[counter]=0;
             }
             // Each character is parsed as one digit, for example "0110" gives [0,1,1,0]; a
             // character that is not a digit makes TryParse leave 0.
             char[] Char_array=PlayerPrefs.GetString("Switches").ToCharArray();
             for (int counter = 0; counter < Char_array.Length; counter++)
             {
                int.TryParse(Char_array[counter].ToString(), out PlayerPrefsSwitches[counter]);

             }

              for (int counter = 0; counter < PlayerPrefsSwitches.Length; counter++)
                {
                    if (PlayerPrefsSwitches[counter]==1)
                       {
                            // The on clip is registered under "open", the same name SwitchOnOff
                            // uses.
                            Animation Anim=Switches[counter].Switch.GetComponent<Animation>();
                            Anim.AddClip(Switches[counter].SwitchOnAnim, "open");
                            if (!Anim.isPlaying)
                               {
                                 // Switches 39, 40 and 43 get their pose restored here but their
                                 // event objects are not moved.
                                 if (Switches[counter].HasEvent && counter!=39 &&counter!=40&&counter!=43)
                                       {
                                     // SwitchEventPos reads its index from Menu.SwitchNumber, so
                                     // this must be set first. It runs while SwitchOnOF is still
                                     // false, so it takes the off-to-on branch, just as a live
                                     // press would.
                                     Menu.SwitchNumber=counter;
                                     SwitchEventPos();
                                          }
                                // At 2000 times speed the clip ends almost at once, snapping the
                                // switch to its on pose without a visible animation.
                                Anim["open"].speed=2000f;
                                Anim.Play("open");
                                Switches[counter].SwitchOnOF=true;
                               }
                        }
                }
           }
        if (PlayerPrefs.HasKey("Gadget_number"))
           {
               
                    // Index of the furthest gadget reached; "Used" is 1 once that gadget has been
                    // applied.
                    int Gadgetnumber=PlayerPrefs.GetInt("Gadget_number");
                    int IsUsed=PlayerPrefs.GetInt("Used");
                // Any saved gadget number means gadget 0 was already picked up, so its scene
                // object and close-up are removed in every branch.
                Gadget[0].ShowGadet.gameObject.SetActive(false); 
                Gadget[0].Gadget.gameObject.SetActive(false);
                if (Gadgetnumber==0) 
                   {
                      if (IsUsed==0) 
                         {
                           // Saved but not used: the gadget goes straight back into the menu.
                           MenuGadgetAppear(0);
                         }
                      else 
                         {
                            Gadget[0].Event_Gadget.gameObject.SetActive(false);
                              // Gadget 0 was used: its event object is removed and gadget 1 is
                              // lowered 100, the same reveal GadgetAppear performs.
                              Vector3 pos= Gadget[1].Gadget.position;
                               pos.y -=100;
                               Gadget[1].Gadget.position=pos;
                
                  
                         }
                   }

                else 
                   {
                    // Gadgets 1 to Gadgetnumber-1 are replayed as used. For example, a saved 4
                    // replays 1, 2 and 3, each with either the non-animated swap from
                    // MenuGadgetDisappear or its animation.
                    for (int counter = 1; counter < Gadgetnumber; counter++)
                      {
                        Gadget[counter].ShowGadet.gameObject.SetActive(false); 
                        if (!Gadget[counter].HasAnimation)
                                 {
                                     Vector3 pos= Gadget[counter].Gadget_After_Event.position;
                                     pos.y -=100;
                                     Gadget[counter].Gadget_After_Event.position=pos;
                                     pos=Gadget[counter].Event_Gadget.position;
                                     pos.y +=100;
                                     Gadget[counter].Event_Gadget.position=pos;
                                   }
                        else 
                        {
                         // Gadget 2's animation is never replayed on load.
                         if (counter!=2)
                        Gadget[counter].GadgetAnimation.Play();
                        }
                      }
                       if (IsUsed==0) 
                         {
                           MenuGadgetAppear(Gadgetnumber);
                         }
                    else 
                        {
                            // The next gadget is revealed only when one exists. Gadget 11 with
                            // switch 39 on is lowered 200 instead of 100.
                            if (Gadgetnumber<Gadget.Length-1) 
                               {
                                     Vector3 pos= Gadget[Gadgetnumber+1].Gadget.position;
                                      pos.y -=100;
                                     if (Gadgetnumber==11 && Switches[39].SwitchOnOF) 
                                           {
                                               pos.y -=100;
                                            }
                                     Gadget[Gadgetnumber+1].Gadget.position=pos;
                               }

                           if (!Gadget[Gadgetnumber].HasAnimation)
                                 {
                                     Vector3 pos= Gadget[Gadgetnumber].Gadget_After_Event.position;
                                     pos.y -=100;
                                     Gadget[Gadgetnumber].Gadget_After_Event.position=pos;
                                     pos=Gadget[Gadgetnumber].Event_Gadget.position;
                                     pos.y +=100;
                                     Gadget[Gadgetnumber].Event_Gadget.position=pos;
                                   }
                          else 
                             {
                         if (Gadgetnumber!=2)
                           Gadget[Gadgetnumber].GadgetAnimation.Play();
                              }
                             // Marks the current gadget as applied after its used state has been
                             // replayed.
                             Gadget[Gadgetnumber].GadgetUsed=true;
                
                
                             // Replays the ending: pause, the camera placed at point 7 of
                             // Menu.ArrPointofChangaPosition with the end rotation, then the same
                             // 1 s and 3 s timers as MenuGadgetDisappear. On the first visit the
                             // congratulation screen follows; otherwise NewLevel runs after 6 s.
                             if (Gadgetnumber==16 && IsUsed==1) 
                                {
                                     Menu.SetPause=true;
                                     CameraMove.MovingCamera=false;
                                     MCamera.position=Menu.ArrPointofChangaPosition[7];
                                     MCamera.rotation=EndCameraRotation;
                                     Invoke("CameraMoveToDoor",1);
                                    Invoke("DeletePlayerPrefs",3);
                                    if (!PlayerPrefs.HasKey("WasInPrison"))
                                       {
                                         Invoke("CongratulationScreenOn",6);
                                        PlayerPrefs.SetInt("WasInPrison", 1);
                                        }
                                    else 
                                       {
                                   Invoke("NewLevel",6);
                                          }
                
                                }
                                  if (Gadgetnumber==2 && IsUsed==1) 
                                {
                                    // Once gadget 2 is used, gadget 3 is placed at a fixed local
                                    // position with y at -100.
                                    Vector3 pos=new Vector3(0.02358f,-100f,0.84823f);
                                    Gadget[3].Gadget.localPosition=pos;
                                     
                
                                }
                            }
                 // Switch 43 on while the password is not yet broken: the password monitor is
                 // lowered 100.
                 if (Switches[43].SwitchOnOF && !Menu.PassworBrocken) 
                    {
                        Vector3 pos=MonitorPasswording.transform.position;
                        pos.y-=100;
                         MonitorPasswording.transform.position=pos;
                    }
                
               Gadget[0].Event_Gadget.gameObject.SetActive(false);
                    
             }

           if (PlayerPrefs.HasKey("CodeBarsOk"))
              {
                    // Restores the solved code bars with the same five digits that CodeBarsCoding
                    // checks, and replays the door animation.
                    Menu.CodeBarsOpen=true;
                    CodeDoorAnimation.Play();
                    CodeBarText[0].text="5";
                    CodeBarText[1].text="7";
                    CodeBarText[2].text="2";
                    CodeBarText[3].text="9";
                    CodeBarText[4].text="1";
              }
          if (PlayerPrefs.HasKey("PasswordBrocken"))
             {
                // Replays the password state; PasswordEnter writes the same key again.
                PasswordEnter();
             }
           }
     }


    /// <summary>
    /// Toggles a gadget's scale plane. An ID at or past the array length is ignored, which lets
    /// callers pass an index one past the current gadget.
    /// </summary>
    public void ScalePlaneOnOff(int ID)
     {
           if (ID<Gadget.Length)
                    {
                        if (Gadget[ID].ScaleCameraPlane.gameObject.activeSelf) 
                            {
                            Gadget[ID].ScaleCameraPlane.gameObject.SetActive(false);
                            }
                        else 
                           {
                             Gadget[ID].ScaleCameraPlane.gameObject.SetActive(true);
                           }
                    } 
     }
    /// <summary>
    /// Keeps switch states as one '0' or '1' character per switch; on the first write a string of
    /// all zeros is created. For example, with 4 switches, turning on ID 2 stores "0010".
    /// </summary>
    void SetSwitchPrefs(int ID, bool On)
    {
        if (!PlayerPrefs.HasKey("Switches"))
           {
               string AllOff="";
               for (int counter = 0; counter < Switches.Length; counter++)
                  {
                    AllOff+="0";
                    }
                PlayerPrefs.SetString("Switches", AllOff);
           }
        char[] Char_array=PlayerPrefs.GetString("Switches").ToCharArray();
        if (On==true)
           {
            Char_array[ID]='1';
           }
           else 
           {
               Char_array[ID]='0';
           }
        string SwitchesString="";
        for (int counter = 0; counter < Char_array.Length; counter++)
           {
               SwitchesString+=Char_array[counter].ToString();
           }
       
        PlayerPrefs.SetString("Switches",SwitchesString);
    }
    /// <summary>
    /// Toggles a switch. A press made while the clip is still playing is ignored, and the save is
    /// written only with the toggle, so it matches what is shown.
    /// </summary>
    public void SwitchOnOff(int ID)
    {

        // Input is ignored while the menu reports a GUI press.
        if (!Menu.GUIPressed)
           {
             if (Switches[ID].SwitchOnOF)
               {
                Animation Anim=Switches[ID].Switch.GetComponent<Animation>();
                // The clip is added again under "close" on each press; the isPlaying check below
                // uses this Animation, so a press during any running clip does nothing.
                Anim.AddClip(Switches[ID].SwitchOffAnim, "close");
                
                 if (!Anim.isPlaying)
                    {
                      // SwitchEventPos acts on Menu.SwitchNumber, not on ID, so the caller must
                      // have set it to this switch. It also runs before SwitchOnOF flips, so it
                      // sees the state being left.
                      SetSwitchPrefs(ID, false);
                      if (Switches[ID].HasEvent)
                             {
                                  SwitchEventPos();
                              }
                        if (Switches[ID].HasAudio)
                             {
                               Switches[ID].SwitchSound.Play();
                             }
                        Anim.Play("close");
                        Switches[ID].SwitchOnOF=!Switches[ID].SwitchOnOF;
                    }
               }
           else 
              {
                Animation Anim=Switches[ID].Switch.GetComponent<Animation>();
                Anim.AddClip(Switches[ID].SwitchOnAnim, "open");
                if (!Anim.isPlaying)
                    {
                     SetSwitchPrefs(ID, true);
                     if (Switches[ID].HasEvent)
                           {
                               SwitchEventPos();
                             }
                          Anim.Play("open");
                          Switches[ID].SwitchOnOF=!Switches[ID].SwitchOnOF;
                          if (Switches[ID].HasAudio)
                         {
                           Switches[ID].SwitchSound.Play();
                          }
                    }
               }
           }
    }
    /// <summary>
    /// Moves the event objects of the switch named by Menu.SwitchNumber: the one pressed, or the
    /// one ReadPlayerPrefs is restoring.
    /// Objects are parked 100 units off in y, and the sign depends on the switch's current on/off
    /// state.
    /// </summary>
    public void SwitchEventPos()
      {
         int SwitchID=Menu.SwitchNumber;
          // Off state: the after-event object is lowered 100 and the event object raised 100. The
          // on branch is the exact inverse, so an off/on pair returns both objects to where they
          // started.
          if (!Switches[SwitchID].SwitchOnOF)
            {
              Vector3 pos=Switches[SwitchID].SwitchAfterEvent.position;
               pos.y -=100f;
               Switches[SwitchID].SwitchAfterEvent.position=pos;
               pos =Switches[SwitchID].SwitchEvent.position;
               pos.y += 100f;
               Switches[SwitchID].SwitchEvent.position=pos;
           }
         else 
           {
             Vector3 pos =Switches[SwitchID].SwitchAfterEvent.position;
              pos.y +=100f;
              Switches[SwitchID].SwitchAfterEvent.position=pos;
              pos=Switches[SwitchID].SwitchEvent.position;
              pos.y -=100f;
              Switches[SwitchID].SwitchEvent.position=pos;
            }

      }
    /// <summary>
    /// Hides the back button, then opens either the close-up of the gadget or, for the two titanium
    /// key objects, the titanium menu 0.2 s later.
    /// </summary>
    public void ShowGadget(int ID)
    { 
        Menu.BackButton.gameObject.SetActive(false);
        if (Gadget[ID].Gadget.name!="TitaniumKey" &&Gadget[ID].Gadget.name!="TitaniumKey1"  )
           {
             // Menu.Showing marks a close-up as open.
             Menu.Showing=true;
                       
             Gadget[ID].ShowGadet.animation.Play();
              // A blank display name falls back to the scene object's name.
              if (Gadget[ID].Gadget_Name==string.Empty)
                    {
                        GadgetName.text=Gadget[ID].Gadget.name;
                    }
                 else 
                    {
                      GadgetName.text=Gadget[ID].Gadget_Name;
                     }
                          GadgetName.gameObject.SetActive(true);
              }
           else 
             {
              
             Invoke("ShowTitaniumMenu",0.2f);
             }
    }
    /// <summary>
    /// Flags Menu.SetTitan and opens the titanium menu with the gadget name and back button hidden.
    /// </summary>
    void ShowTitaniumMenu()
     {
           GadgetName.gameObject.SetActive(false);
           Menu.BackButton.gameObject.SetActive(false);
           Menu.SetTitan=true;
           TitaniumMenu.SetActive(true);

     }
    /// <summary>
    /// Closes a close-up: raises it 100, stops its animation, deactivates it, plays the pickup
    /// sound and particles, and clears Menu.Showing.
    /// </summary>
    public void ShowGadgetDisappear(int ID)
    {
        Menu.BackButton.gameObject.SetActive(false);
        Vector3 pos =   Gadget[ID].ShowGadet.position;
        pos.y+=100;
        TakeGadgetAudio.Play();
        TakeGadgetParticle.Play();
        Gadget[ID].ShowGadet.position=pos;
        Gadget[ID].ShowGadet.animation.Stop();
        Gadget[ID].ShowGadet.gameObject.SetActive(false);
        if (Gadget[ID].Event_Gadget.tag!="Code")
                 {
               Gadget[ID].ShowGadet.animation.Stop();
                  }
              GadgetName.gameObject.SetActive(false);
         Menu.Showing=false;


    }
    /// <summary>
    /// Lifts the scene gadget by 100; GadgetAppear is its exact inverse.
    /// </summary>
    public void GadgetDisappear(int ID)
    {
        Vector3 pos =   Gadget[ID].Gadget.position;
        pos.y+=100f;
        Gadget[ID].Gadget.position=pos;

    }

    public void GadgetAppear(int ID)
    {
        Vector3 pos =   Gadget[ID].Gadget.position;
        pos.y-=100;
        Gadget[ID].Gadget.position=pos;

    }
   /// <summary>
   /// Places the gadget's menu icon at Menu_Plane's position with z reduced by 5.
   /// </summary>
   public void MenuGadgetAppear(int ID)
    {
      Vector3 pos= Menu.Menu_Plane.position;
      pos.z-=5;
      Gadget[ID].Menu_Gadget.position=pos;
    }
   /// <summary>
   /// Applies a gadget to its event object, then reveals the next gadget in the chain or, for the
   /// final one, starts the ending.
   /// </summary>
   public void MenuGadgetDisappear(int ID)
    {
       
       if (ID<Gadget.Length)
       {Gadget[ID].ScaleCameraPlane.gameObject.SetActive(true);}
        Vector3 pos= Gadget[ID].Menu_Gadget.position;
        // The icon is moved 1000 up in y, away from the menu.
        pos.y+=1000;
        Gadget[ID].Menu_Gadget.position=pos;
        // Without an animation, the after-event object drops 100 and the event object rises 100; a
        // "Code"-tagged event object is moved back, so only its after-event object shifts.
        if (!Gadget[ID].HasAnimation)
             {
                 pos=   Gadget[ID].Gadget_After_Event.position;
                pos.y-=100;
                Gadget[ID].Gadget_After_Event.position=pos;
                pos=Gadget[ID].Event_Gadget.position;
                pos.y+=100;
                Gadget[ID].Event_Gadget.position=pos;
                  if (Gadget[ID].Event_Gadget.tag=="Code")
                     {
                      pos = Gadget[ID].Event_Gadget.position;
                      pos.y -= 100f;
                      Gadget[ID].Event_Gadget.position = pos;
                         }
             }
        else 
        {
         // "Code"-tagged gadgets do not play their animation.
         if (Gadget[ID].Event_Gadget.tag!="Code"  )
           Gadget[ID].GadgetAnimation.Play();

        }
        if (Gadget[ID].HasSound)
           {
            Gadget[ID].GadgetSound.Play();
           }
       
        if (ID<Gadget.Length-1)
             {
                  
                 // ID is reused as the next index, so the gadget after this one is lowered into
                 // the scene.
                 ID+=1;
                 pos=   Gadget[ID].Gadget.position;
                 pos.y-=100f;
                 Gadget[ID].Gadget.position=pos;
                  
             }
        else 
             {
              // Ending: pause, stop camera movement, turn the camera at 1 s, clear the saves at 3
              // s, and show the congratulation screen at 6 s. "WasInPrison" is set now, so a later
              // reload replays the ending with NewLevel instead.
              Menu.SetPause=true;
              CameraMove.MovingCamera=false;
              Invoke("CameraMoveToDoor",1);
               Invoke("DeletePlayerPrefs",3);
               Invoke("CongratulationScreenOn",6);
               PlayerPrefs.SetInt("WasInPrison", 1);
            }

    }

   /// <summary>
   /// Hides the level's buttons and starts the camera turn that Update performs.
   /// </summary>
   private void CameraMoveToDoor()
    {


        
        
       
        PauseButton.gameObject.SetActive(false);
        Menu.BackButton.gameObject.SetActive(false);
        Menu.BackButton.gameObject.SetActive(false);
        Menu.HintButton.gameObject.SetActive(false);
         LevelEnding=true;
    }
  
    void Update()
    { if ( LevelEnding)
      {
        // Lerp with t = deltaTime*3 eases the turn; at 60 fps each frame covers about 5% of the
        // remaining angle, so it slows toward the end.
        MCamera.rotation=Quaternion.Lerp(MCamera.rotation, EndCameraRotation, Time.deltaTime*3);
        // Below 1 degree the turn counts as done and the door is handed to the next frame.
        if (Quaternion.Angle(MCamera.rotation, EndCameraRotation)<1f)
        {
            LevelEnding=false;
            CameraMoving=true;
        }
       }
     else  
        if (CameraMoving)
        {
          DoorAnimation.Play();
          CameraMoving=false;
           
        }
    }
    /// <summary>
    /// Loads the next scene by build index, except that from indices 20, 13 and 21 it loads "Main".
    /// </summary>
    private void NewLevel()
    {
       
        int LevelToLoad=Application.loadedLevel;
        if (LevelToLoad!=20 && LevelToLoad!=13 && LevelToLoad!=21)
           {
            Application.LoadLevel(LevelToLoad + 1);
           }
        else 
           {
                Application.LoadLevel("Main");
            }
        
    }
    private void Loading()
    {
        LoadingText.gameObject.SetActive(true);
    }
    private void CongratulationScreenOn()
    {
        CongratulationScreen.SetActive(true);
    }
    ////////-------------------------------- GamePlay functions---------------//////////////////

    
    public void CutDuvet(Transform TR)
       {
            // Replaces the tapped duvet with a cut copy at the same position and rotation, then
            // destroys the original.
            Transform Duvet=(Transform)Instantiate(DuvetPrefab,Vector3.zero, Quaternion.identity);
            PillowCutAudio.Play();
             Duvet.position=TR.position;
             Duvet.rotation=TR.rotation;
             Destroy(TR.gameObject);
         }

    public void CutPillow(Transform TR)
      {
        // The cut pillow is parented to the tapped one, which is only hidden by disabling its
        // renderer, so it remains as the parent.
        Transform Pillow=(Transform)Instantiate(PilowPrefab,Vector3.zero, Quaternion.identity);
         PillowCutAudio.Play();
         Pillow.parent=TR;
          Pillow.position=TR.position;
          Pillow.localRotation=TR.parent.rotation;
        TR.renderer.enabled = false;
       }


    /// <summary>
    /// Steps one code bar digit by one, wrapping 9 to 0; text that is not a number parses as 0 and
    /// becomes 1.
    /// </summary>
    public void CodeBarsCoding(int ID)
    {
        print("NUM" + ID);
        int Digit;
        int.TryParse(CodeBarText[ID].text, out Digit);

        Digit++;
        if (Digit>9)
        {
            Digit=0;
        }

        CodeBarText[ID].text=Digit.ToString();
        // Solved only when all five bars read 5, 7, 2, 9, 1; the key is saved so ReadPlayerPrefs
        // can reopen the door.
        if (CodeBarText[0].text=="5"&&CodeBarText[1].text=="7"&&CodeBarText[2].text=="2"&&CodeBarText[3].text=="9"&&CodeBarText[4].text=="1")
        {
            PlayerPrefs.SetInt("CodeBarsOk", 1);
            Menu.CodeBarsOpen=true;
            CodeDoorAudio.Play();
            CodeDoorAnimation.Play();

        }
    }
    /// <summary>
    /// Marks the password broken, swaps the monitors, lowers the exit code plane by 100, and saves
    /// the flag.
    /// </summary>
    public void PasswordEnter()
        {
        Menu.PassworBrocken=true;
            MonitorPasswording.SetActive(false);
             MonitorWithExitCode.SetActive(true);
            Vector3 pos=CodingExitPlane.position;
            pos.y-=100;
             CodingExitPlane.position=pos;
             PlayerPrefs.SetInt("PasswordBrocken", 1);
        }


    /// <summary>
    /// Accessors the menu script uses to reach gadget and switch parts; IDs index the arrays
    /// directly.
    /// </summary>
    public int GadgetsCount() 
           {
            return Gadget.Length;
           }
    public Transform GetGadget(int ID)
          {
           return Gadget[ID].Gadget;
           }
    public Transform GetCodeBars(int ID)
        {
           return CodeBars[ID];
           }
     public Transform GetMenuGadget(int ID)
            {    
            return Gadget[ID].Menu_Gadget;
            }
     public Transform GetEventGadget(int ID)
             {    
            return Gadget[ID].Event_Gadget;
              }
    public Transform GetAlternativeEventGadget(int ID)
       {    
           return Gadget[ID].Altenative_Event_Gadget;
       }
    public Transform GetShowGadget(int ID)
        {
              return Gadget[ID].ShowGadet;
        }
    public Transform GetSwitch(int ID)
       {
           return Switches[ID].Switch;
       }
}
