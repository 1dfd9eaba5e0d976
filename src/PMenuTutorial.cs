/*
 * Turns touch input on the tutorial level into calls on its gadget list and camera. At Start it
 * indexes each gadget's scene, menu, event and close-up objects by name, so taps and drops can be
 * mapped back to a gadget index. Taps pick up gadgets, zoom the camera, enter code digits or work
 * the pause menu. A drag moves a menu icon, and releasing it over that gadget's event object
 * applies it, while the tutorial arrow and text guide the player from the access card to the card
 * reader. SetPause gates most input, and Showing and MenuDragging hold the state between the
 * finger-down, drag and finger-up events.
 */
using UnityEngine;
using System.Collections.Generic;
/*Menu behaviour script*/
public class PMenuTutorial : MonoBehaviour 
{
    public Camera_MoveTutorial Cam;
    public GadgetsListTutorial  GList;
    /// <summary>
    /// Object name to gadget index; a repeated name keeps the later index, since assignment
    /// overwrites.
    /// </summary>
    private Dictionary<string, int> GadgetList = new Dictionary<string, int>();
    private Dictionary<string, int> MenuGadgetList = new Dictionary<string, int>();
    private Dictionary<string, int> EventGadgetList = new Dictionary<string, int>();
    private Dictionary<string, int> ShowGadgetList = new Dictionary<string, int>();
    public Transform Menu_Plane;
    public GameObject PauseButton;
    public GameObject PauseObject;
    public GameObject PauseActiveButton;
    public Transform ResumeButton;
    public Transform MainMenuButton;
    public Transform RestartButton;
    public Transform SounOffButton;
    public GameObject ActiveButton;
    public Transform BackButton;
    public TextMesh SoundText;
    public TextMesh TutorialText;
    public Transform TutorialArrow;
    public Transform AccessCardObj;
    public Transform CardReaderObj;
    public Transform CardReader;
    public int Gadget_Number;

    private Vector3 Menu_Gadget_Start_Position;

    /// <summary>
    /// Half of the GUISettings.MyScreen size, used by OnDrag to centre finger positions on zero.
    /// </summary>
    private float Half_Of_Screen_Width;
    private float Half_Of_Screen_Height;
    public bool Coding = false;


    /// <summary>
    /// The finger that began the current drag; only its drag and release move or drop the icon.
    /// </summary>
    int dragFingerIndex;
    int dragFinger;

    public bool MenuDragging = false;
    public bool SetPause;
    /// <summary>
    /// Read in OnTapMain; while true, tapping a scene gadget picks it up.
    /// </summary>
    public bool Scaling;

    /// <summary>
    /// True while a close-up is open; the next tap in OnTapMain closes it.
    /// </summary>
    public bool Showing;







   
    void Start() 
    {
        Half_Of_Screen_Width=GUISettings.MyScreen.x/2;
        Half_Of_Screen_Height=GUISettings.MyScreen.y/2;
       
        // The tutorial arrow starts on the access card and moves to the card reader once the card
        // is picked up.
        TutorialArrow.parent=AccessCardObj;
        TutorialArrow.animation.Play();
        for (int counter = 0; counter < GList.GadgetsCount(); counter++)
           {
            GadgetList[ GList.GetGadget(counter).name] = counter;
               MenuGadgetList[GList.GetMenuGadget(counter).name] = counter;
               EventGadgetList[GList.GetEventGadget(counter).name] = counter;
               ShowGadgetList[GList.GetShowGadget(counter).name] = counter;
        }
        
       


    }
    /// <summary>
    /// Opens the pause menu and asks the SDK singleton to show an interstitial.
    /// </summary>
    void Pause()
       {
        PauseButton.SetActive(false);
        PauseObject.gameObject.SetActive(true);
        SetPause=true;
        CytarenSdk.Instance.ShowInterstitial();
       }
    private CytarenSdk cytarenSdk;
    void OnTap(TapGesture gesture)
    {
        if (gesture.Selection != null) 
          {
              // Unpaused taps handle the pause and back buttons and the code digits; paused taps
              // go to the pause menu buttons only.
              if (!SetPause)
              {
                 if (gesture.Selection.name == "PauseButton")
                 {
                     Pause();
                  }
              if (gesture.Selection.name == "BackButton")
                  {
                    Cam.UscalingCamera=true;
                     BackButton.gameObject.SetActive (false);

                }

              // Code-tagged labels CodeText1 to CodeText3 map to digit slots 0 to 2.
              if (gesture.Selection.tag=="Code")
              switch (gesture.Selection.name)
                         {

                    case "CodeText1" :GList.Coding(0);
                        break;
                    case "CodeText2" :GList.Coding(1);
                        break;
                    case "CodeText3" :GList.Coding(2);
                        break;
                              }
                 


               }
             else 
              if (SetPause)
                 {
                  switch (gesture.Selection.name)
                   {
                    case "PauseToMainMenuButton" :Application.LoadLevel("main");
                        SetPause=false;
                        break;
                    case "ResumeButton" :PauseObject.gameObject.SetActive(false);
                        PauseButton.gameObject.SetActive(true);
                           SetPause=false;
                        Cam.MovingCamera=true;
                        break;
                    // Only the label text is toggled here.
                    case "SoundOffButton" :if (SoundText.text=="sound:off")
                             {
                                SoundText.text="sound:on";
                             }
                        else 
                             {
                                SoundText.text="sound:off";
                             }
                        break;
                    
                   }
              }

       }
        
    }
    void OnTapMain(TapGesture gesture)
      {
      if (gesture.Selection != null && !SetPause) 
         {
              // A tap while a close-up is open closes it, returns the icon to the menu and
              // unscales the camera 0.1 s later; the same tap is then still checked below.
              if (Showing)
                       {
                           GList.MenuGadgetAppear(Gadget_Number);
                           GList.ShowGadgetDisappear(Gadget_Number);
                           BackButton.gameObject.SetActive(false);
                           TutorialText.gameObject.SetActive(true);
                         Invoke("UscalingCam",0.1f);
                        }
             if (gesture.Selection.tag=="Scale")
                   {
                        Cam.ScalingCamera=true;
                        Cam.ScalePlane=gesture.Selection;
                    }

                else if (gesture.Selection.tag=="Code" && !Coding)
                      {
                       Coding=true;
                       Gadget_Number=GadgetList["Code"];
                       Vector3 Pos=GList.CodePlane.position;
                       Pos.y-=1000f;
                       GList.CodePlane.position=Pos;
                       GList.MenuGadgetAppear(Gadget_Number);
          }
            if (Scaling && GadgetList.ContainsKey(gesture.Selection.name))
                  {
                    // Picking up a gadget advances the tutorial: the arrow moves to the card
                    // reader, the reader animates, and the new hint text is set but stays hidden
                    // until the close-up closes.
                    Gadget_Number=GadgetList[gesture.Selection.name];
                    TutorialArrow.parent=CardReaderObj;
                   CardReader.animation.Play();
                    TutorialText.text="Drag Access card icon on cardreader";
                    TutorialText.gameObject.SetActive(false);
                    GList.GadgetDisappear(Gadget_Number);
                    BackButton.gameObject.SetActive (false);
                   if (gesture.Selection.tag!="Code")
                    {
                    GList.ShowGadget(Gadget_Number);
                    }

                }

         }
      }
    void UscalingCam()
    {
        Cam.UscalingCamera=true;

    }
   void OnFingerDown(FingerDownEvent e)
   {
        if (e.Selection != null)
           {
                // Pressing a menu icon starts a drag and records its finger and start position for
                // snapping back; pressed buttons get a highlight instead.
                if (e.Selection.name!="Menu_Plane" && !MenuDragging && MenuGadgetList.ContainsKey(e.Selection.name))
                   {
          
                      MenuDragging=true;
                      Gadget_Number=MenuGadgetList[e.Selection.name];
                      // Passes the next gadget's index, the same argument used on release.
                      GList.ScalePlaneOnOff(Gadget_Number+1);

                       
                    dragFingerIndex = e.Finger.Index;
                    Menu_Gadget_Start_Position= GList.GetMenuGadget(Gadget_Number).position;
            
        } 
                else if (e.Selection.name=="PauseButton") 
                {
                Vector3 Pos=PauseButton.transform.position;
                Pos.z-=0.5f;
                PauseActiveButton.transform.position=Pos;
                PauseActiveButton.SetActive(true);


                    }
                       else if (e.Selection.name=="BackButton") 
                    {
                Vector3 Pos=BackButton.transform.position;
                Pos.z-=0.5f;
                PauseActiveButton.transform.position=Pos;
                PauseActiveButton.SetActive(true);


                    }
                else if (e.Selection.tag=="PauseButtons")
                {
                    Vector3 Pos=e.Selection.transform.position;
                    Pos.y-=0.5f;
                    ActiveButton.transform.position=Pos;
                    ActiveButton.gameObject.SetActive(true);
                }
            }

    }
    void OnFingerUp(FingerUpEvent e)
    {
        // Any highlight from OnFingerDown is cleared on every release.
        if (PauseActiveButton.activeSelf)
        {
            PauseActiveButton.SetActive(false);
        }
        else if (ActiveButton.activeSelf)
        {
            ActiveButton.SetActive(false);
        }
        if (dragFingerIndex == e.Finger.Index && MenuDragging && !SetPause) 

               {
                  if (MenuDragging && e.Finger.Index == dragFingerIndex)
                       {
                          MenuDragging=false;
                             RaycastHit hit;
                              // Casts up to 1000 units from the release point; the drop counts
                              // only if the ray hits this gadget's own event object.
                              Ray ray = Camera.main.ScreenPointToRay(new Vector3(e.Position.x, e.Position.y, 0f));
                        if (Physics.Raycast(ray, out hit, 1000f))
                            {
                                if (hit.transform==GList.GetEventGadget(Gadget_Number))
                                   {
                                 
                                       GList.MenuGadgetDisappear(Gadget_Number);
                                    TutorialArrow.gameObject.SetActive(false);
                                    TutorialText.gameObject.SetActive(false);
                                    CardReader.animation.Stop();
                                     GList.ScalePlaneOnOff(Gadget_Number+1);
                             
                                     }

                                else 
                                    {
                                     // A miss snaps the icon back to where the drag began.
                                     GList.GetMenuGadget(Gadget_Number).position = Menu_Gadget_Start_Position;
                                  }

                                // A miss makes one call here after OnFingerDown's call; a hit
                                // makes two calls here.
                                GList.ScalePlaneOnOff(Gadget_Number + 1);
                         }
                                     else
                                {
                                      GList.GetMenuGadget(Gadget_Number).position = Menu_Gadget_Start_Position;
                                        GList.ScalePlaneOnOff(Gadget_Number + 1);
}


                              }
            }

    }
    void OnDrag(DragGesture gesture)
    {
        if(gesture.Phase==ContinuousGesturePhase.Updated && MenuDragging && !SetPause)
           {
              
              if (gesture.Fingers[0].Index==dragFingerIndex)
                       {
                         Vector3 pos =GList.GetMenuGadget(Gadget_Number).localPosition;
                         // Maps pixels to virtual screen units centred on zero. For example, with
                         // MyScreen.x at 800 and a width of 1600 pixels, a finger at x 1200 gives
                         // 1200/1600*800-400 = 200.
                         pos.x = (gesture.Position.x / Screen.width) * GUISettings.MyScreen.x - Half_Of_Screen_Width ;
                         pos.y = (gesture.Position.y / Screen.height) * GUISettings.MyScreen.y - Half_Of_Screen_Height;
                         GList.GetMenuGadget(Gadget_Number).localPosition=pos;
                       }
           }
    }
}
