/*
 * Drives a level's chain of items and switches by shifting Transforms up or down by fixed offsets
 * of 100 or 1000 units instead of disabling them. A gadget is shown on pickup through ShowGadget
 * and ShowGadgetDisappear and placed in the menu through MenuGadgetAppear. It is then used through
 * MenuGadgetDisappear, Coding or SelfOpenGadget, which reveal its after-event object and lower the
 * next gadget into the scene. Using the last gadget saves progress in PlayerPrefs, opens the door
 * and sets LevelEnding, which Update uses to fly the camera, while Invoke timers show loading text
 * and change scene. State is shared with Pleyer_Menu through flags such as Showing, Coding,
 * SetPause and SetTitan.
 */
using System;
using UnityEngine;

public class GadgetsList : MonoBehaviour
{
    [SerializeField]
    public GadgetType[] Gadget;
    [SerializeField]
    public SwitchesType[] Switches;
    public Transform FirstGadgetPlane;
    public Transform AlternativeScalePlane;
    public Transform MoreScalePlane;
    public Transform OneMoreScalePlane;
    public Transform SecondMoreScalePlane;
    public AudioSource TakeGadgetAudio;

    public ParticleSystem TakeGadgetParticle;

    public TextMesh[] CodeText;
    public string CodeNumber;
    public Transform CodePlane;
    public AudioSource CodeClickAudio;
    public Pleyer_Menu Menu;
	public Camera_Move CameraMove;
    public Transform MCamera;
    public TextMesh GadgetName;
    public Transform LoadingText;
    public Transform PauseButton;
    public Vector3 EndCameraPosition;
    public Vector3 EndAngle;
    /// <summary>
    /// Built from EndAngle in Start; Update turns the camera toward it once LevelEnding is set.
    /// </summary>
    Quaternion EndCameraRotation;

    public AudioSource DoorAudio;
    public Animation DoorAnimation;

    public bool HasHitanium;
    public GameObject TitaniumMenu;
    public GameObject TitaniumLoad;
    public bool HasTitaniumActive;
    public GameObject TitaniumActive;
    public TextMesh Titaniumtext;
    public string[] TitaniumCode;
    /// <summary>
    /// Set by CameraMoveToDoor and cleared by Update once the camera is within 0.2 units of
    /// EndCameraPosition.
    /// </summary>
    bool LevelEnding = false;


    /// <summary>
    /// Takes the menu copy of gadget ID out of view with the same 1000-unit lift used elsewhere,
    /// and swaps the pause and hint controls for the TitaniumLoad object.
    /// </summary>
    public void AlternativeEventRun(int ID)
    {
        Vector3 pos = Gadget[ID].Menu_Gadget.position;
        pos.y = pos.y + 1000;
        Gadget[ID].Menu_Gadget.position = pos;

        PauseButton.gameObject.SetActive(false);

         Menu.HintButton.SetActive(false);
        TitaniumLoad.SetActive(true);


    }

    /// <summary>
    /// Runs through Invoke, so the camera flight starts after the caller's delay, with the back and
    /// hint buttons hidden for its duration.
    /// </summary>
    void CameraMoveToDoor()
    {
		Menu.BackButton.gameObject.SetActive (false);
		Menu.HintButton.gameObject.SetActive (false);
        LevelEnding = true;
    }

    /// <summary>
    /// Acts only in Level_A3: it records the BL flag, stops free camera movement, starts the door
    /// and the camera flight, shows loading text after 1 s and loads Level_A2 after 2 s through
    /// OtherLevel.
    /// </summary>
    public void ChangeLevel()
    {
        if (Application.loadedLevelName == "Level_A3")
        {
            PlayerPrefsSets();
            CameraMove.MovingCamera = false;
            CameraMoveToDoor();
            DoorAnimation.Play();
            DoorAudio.Play();
            Invoke("Loading", 1);
            Invoke("OtherLevel", 2);
        }
    }

    public void Coding(int num)
    {
        Menu.BackButton.gameObject.SetActive(false);
        PauseButton.gameObject.SetActive(false);
        // Each call advances one dial by one and wraps 9 to 0; the dial text must parse as an
        // integer, since Convert.ToInt32 throws FormatException otherwise.
        int Digit = System.Convert.ToInt32(CodeText[num].text) + 1;
        if (Digit == 10)
            Digit = 0;
        CodeText[num].text = System.Convert.ToString(Digit);
        CodeClickAudio.Play();
        // The entered code is the three dials concatenated, e.g. dials 4, 0, 7 give "407"; on a
        // match the code plane is lifted away and the current menu gadget is consumed as if used.
        if (CodeNumber == CodeText[0].text + CodeText[1].text + CodeText[2].text)
        {
            Vector3 PlanePos = CodePlane.position;
            PlanePos.y = PlanePos.y + 1000;
            CodePlane.position = PlanePos;

            MenuGadgetDisappear(Menu.Gadget_Number);
            GadgetDisappear(Menu.Gadget_Number);
            Menu.Coding = false;
            Menu.BackButton.gameObject.SetActive(true);
            PauseButton.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// GadgetAppear and GadgetDisappear shift by the same 100 units in opposite directions, so
    /// calls must alternate; two calls in a row leave the object 200 units off.
    /// </summary>
    public void GadgetAppear(int ID)
    {
        Vector3 pos = Gadget[ID].Gadget.position;
        pos.y = pos.y - 100;
        Gadget[ID].Gadget.position = pos;
    }
    public void GadgetDisappear(int ID)
    {
        Vector3 pos = Gadget[ID].Gadget.position;
        pos.y = pos.y + 100;
        Gadget[ID].Gadget.position = pos;
    }


    public int GadgetsCount()
    {
        return Gadget.Length;
    }

    public Transform GetAlternativeEventGadget(int ID)
    {
        return Gadget[ID].Altenative_Event_Gadget;
    }
    public Transform GetEventGadget(int ID)
    {
        return Gadget[ID].Event_Gadget;
    }
    public Transform GetGadget(int ID)
    {
        return Gadget[ID].Gadget;
    }
    public Transform GetMenuGadget(int ID)
    {
        return Gadget[ID].Menu_Gadget;
    }
    public Transform GetShowGadget(int ID)
    {
        return Gadget[ID].ShowGadet;
    }

    public Transform GetSwitch(int ID)
    {
        return Switches[ID].Switch;
    }

    void Loading()
    {
        LoadingText.gameObject.SetActive(true);
    }


    /// <summary>
    /// Sets the menu copy's position outright to 5 units before the menu plane along z, rather than
    /// offsetting it.
    /// </summary>
    public void MenuGadgetAppear(int ID)
    {
        Vector3 MenuPos = Menu.Menu_Plane.position;
        MenuPos.z = MenuPos.z - 5;
        Gadget[ID].Menu_Gadget.position = MenuPos;

    }
    /// <summary>
    /// Applies the use of gadget ID: hides its menu copy, swaps the event object for the
    /// after-event object or plays the animation, plays its sound, then either lowers the next
    /// gadget or, at the last index, ends the level.
    /// </summary>
    public void MenuGadgetDisappear(int ID)
    {
        if (ID < Gadget.Length)
        {
            Gadget[ID].ScaleCameraPlane.gameObject.SetActive(true);
        }
        Vector3 pos = Gadget[ID].Menu_Gadget.position;
        pos.y = pos.y + 1000;
        Gadget[ID].Menu_Gadget.position = pos;

        if (!Gadget[ID].HasAnimation)
        {
            pos = Gadget[ID].Gadget_After_Event.position;
            pos.y = pos.y - 100;
            Gadget[ID].Gadget_After_Event.position = pos;
            pos = Gadget[ID].Event_Gadget.position;
            pos.y = pos.y + 100;
            Gadget[ID].Event_Gadget.position = pos;
            // A Code-tagged event object gets a second 100-unit lift, 200 in total.
            if (Gadget[ID].Event_Gadget.tag == "Code")
            {
                pos = Gadget[ID].Event_Gadget.position;
                pos.y = pos.y + 100;
                Gadget[ID].Event_Gadget.position = pos;
               
            }
        }
        else
        {
            // With an animation, a Code-tagged event object is neither moved nor animated here.
            if (Gadget[ID].Event_Gadget.tag != "Code")
            {
                Gadget[ID].GadgetAnimation.Play();
            }
        }

        if (Gadget[ID].HasSound)
        {
            Gadget[ID].GadgetSound.Play();
        }


        if (ID < Gadget.Length - 1)
        {
            ID = ID + 1;
            pos = Gadget[ID].Gadget.position;
            pos.y = pos.y - 100;
            Gadget[ID].Gadget.position = pos;
        }

        else
        {
            if (Application.loadedLevelName == "Level_A8")
            {
                PlayerPrefs.SetInt("Prison", 1);
            }
            // Level holds the highest unlocked build index and only grows: finishing index 5 with
            // 3 stored saves 6, while a stored 8 is kept.
            int PlayerLevel = PlayerPrefs.GetInt("Level");
            int MyLevel = Application.loadedLevel;
            if (PlayerLevel < (MyLevel + 1))
            {
                PlayerPrefs.SetInt("Level", MyLevel + 1);
            }

            if ((MyLevel == 19) && (PlayerLevel < 20))
            {
                PlayerPrefs.SetInt("FirsPL", 1);
            }
            if ((MyLevel == 15) && (PlayerLevel > 16))
            {
                PlayerPrefs.DeleteKey("BreackLevels");
            }
            // From here the level ends: input is paused, the door opens, the camera flight starts
            // at 2 s through CameraMoveToDoor, and loading follows on the timers below.
            Menu.SetPause = true;
            PauseButton.gameObject.SetActive(false);
			Menu.BackButton.gameObject.SetActive(false);
            DoorAudio.Play();
            DoorAnimation.Play();

            Invoke("CameraMoveToDoor", 2);
            // Most build indices show loading at 3.2 s and load the next scene at 4 s; index 13
            // also opens the Titanium menu at 3 s.
            if ((MyLevel != 20) && (MyLevel != 13))
            {
                Invoke("Loading", 3.2f);
                Invoke("NewLevel", 4);
            }

            else
            {
                if (MyLevel == 13)
                {
                    Invoke("ShowTitaniumMenu", 3);
                    Invoke("Loading", 3.2f);
                    Invoke("NewLevel", 4);
                }
            }
            // Level_A8 queues the Titanium menu but also requests the main scene at once, instead
            // of going through the loading timers.
            if (Application.loadedLevelName == "Level_A8")
            {
                PlayerPrefs.DeleteKey("FirsPL");
                Invoke("ShowTitaniumMenu", 3);
                Application.LoadLevel("main");
               
               
            }
            else
            {
                // Index 20 queued neither above, so it queues Loading and NewLevel here.
                if (MyLevel == 20)
                {
                    Invoke("Loading", 3.2f);
                    Invoke("NewLevel", 4);
                }
            }
        }

    }

    /// <summary>
    /// Loads the next scene by build index, except at index 20, where it loads the scene named
    /// Main.
    /// </summary>
    void NewLevel()
    {
        Debug.Log("NEW-LERVL");
        int NeededLevel = Application.loadedLevel;
        if (NeededLevel != 20)
        {
            Application.LoadLevel(NeededLevel + 1);
        }
        else
        {
            Application.LoadLevel("Main");
        }
    }

    void OtherLevel()
    {
        if (Application.loadedLevelName == "Level_A3")
        {
            Application.LoadLevel("Level_A2");
        }
    }

    public void PlayerPrefsSets()
    {
        if (Application.loadedLevelName == "Level_A3")
        {
            PlayerPrefs.SetInt("BL", 1);
        }
    }
    /// <summary>
    /// Toggles the zoom plane of gadget ID; IDs at or past the array length are ignored.
    /// </summary>
    public void ScalePlaneOnOff(int ID)
    {
        if (ID < Gadget.Length)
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
    /// Completes gadget ID without the menu: same swap or animation as MenuGadgetDisappear, then
    /// retags the event object Untagged so later "Code" tag checks no longer match it; it has no
    /// last-index branch, so it never ends the level.
    /// </summary>
    public void SelfOpenGadget(int ID)
    {
        if (!Gadget[ID].HasAnimation)
        {
            Vector3 pos = Gadget[ID].Gadget_After_Event.position;
            CameraMove.UscalingCamera = false;
            pos.y = pos.y - 100;
            Gadget[ID].Gadget_After_Event.position = pos;
            pos = Gadget[ID].Event_Gadget.position;
            pos.y = pos.y + 100;
            Gadget[ID].Event_Gadget.position = pos;
        }
        else
        {
            Gadget[ID].GadgetAnimation.Play();
        }
        Gadget[ID].Event_Gadget.tag = "Untagged";
        if (ID < Gadget.Length - 1)
        {
            Vector3 pos = Gadget[ID + 1].Gadget.position;
            pos.y = pos.y - 100;
            Gadget[ID + 1].Gadget.position = pos;
            // The sound plays only when a next gadget exists.
            if (Gadget[ID].HasSound)
            {
                Gadget[ID].GadgetSound.Play();
            }

        }
    }

    /// <summary>
    /// Titanium key objects skip the showcase and open the Titanium menu 0.2 s later; other gadgets
    /// play their showcase animation with a label, using the object name when Gadget_Name is empty.
    /// </summary>
    public void ShowGadget(int ID)
    {
		Menu.BackButton.gameObject.SetActive (false);
        if ((Gadget[ID].Gadget.name != "TitaniumKey") && (Gadget[ID].Gadget.name != "TitaniumKey1"))
        {
            Menu.Showing = true;
            Gadget[ID].ShowGadet.animation.Play();

            if (Gadget[ID].Gadget_Name == String.Empty)
            {
                GadgetName.text = Gadget[ID].Gadget.name;
            }
            else
            {
                GadgetName.text = Gadget[ID].Gadget_Name;
            }
            GadgetName.gameObject.SetActive(true);
        }
        else
        {
           
            Invoke("ShowTitaniumMenu",0.2f);
        }
    }
    /// <summary>
    /// Ends the showcase: the camera-parented show object is lifted 100 units away with the pickup
    /// sound and particles, and Menu.Showing is cleared.
    /// </summary>
    public void ShowGadgetDisappear(int ID)
    {
		Menu.BackButton.gameObject.SetActive (false);
        Vector3 pos = Gadget[ID].ShowGadet.position;
        pos.y = pos.y + 100;
        TakeGadgetAudio.Play();
        TakeGadgetParticle.Play();
        Gadget[ID].ShowGadet.position = pos;
        if (Gadget[ID].Event_Gadget.tag != "Code")
        {
            Gadget[ID].ShowGadet.animation.Stop();
        }
        GadgetName.gameObject.SetActive(false);
        Menu.Showing = false;
    }

    /// <summary>
    /// Reached from the key pickup, build index 13 and Level_A8; sets Menu.SetTitan and opens
    /// TitaniumMenu, then adjusts its text per scene, clearing in Level_A3 the BL key stored by
    /// PlayerPrefsSets.
    /// </summary>
    void ShowTitaniumMenu()
    {
        GadgetName.gameObject.SetActive(false);
		Menu.BackButton.gameObject.SetActive (false);
        Menu.HintButton.SetActive(false);
        Menu.SetTitan = true;
        TitaniumMenu.SetActive(true);

        if (Application.loadedLevelName == "Level_A3")
        {
            GadgetName.text = "Open any level";
            if (Menu.lev11)
            {
                GadgetName.gameObject.SetActive(false);
                Titaniumtext.text = string.Empty;
            }
            else
            {
                Menu.PauseButton.SetActive(false);
            }
            PlayerPrefs.DeleteKey("BL");

        }
        

        if (Application.loadedLevelName == "Level_A8")
        {
            // The Titanium text shows only while the FindBL key is absent.
            if (!PlayerPrefs.HasKey("FindBL"))
            {
                Titaniumtext.gameObject.SetActive(true);
            }
            else { Titaniumtext.gameObject.SetActive(false); }

        }

    }
    /// <summary>
    /// Parents each show object to the main camera so the showcase follows the view; MCamera is
    /// overwritten here, replacing any Inspector value.
    /// </summary>
    void Start()
    {
        EndCameraRotation.eulerAngles = EndAngle;
        MCamera = Camera.main.transform;
        for (int i = 0; i < Gadget.Length; i++)
        {
            Gadget[i].ShowGadet.parent = MCamera;
        }
    }

    /// <summary>
    /// Acts on Menu.SwitchNumber rather than an argument, and reads SwitchOnOF before SwitchOnOff
    /// flips it: an off switch lowers its after-event object and lifts its event object by 100, an
    /// on switch reverses that.
    /// </summary>
    public void SwitchEventPos()
    {
        int SwitchID = Menu.SwitchNumber;
        if (!Switches[SwitchID].SwitchOnOF)
        {
            Vector3 pos = Switches[SwitchID].SwitchAfterEvent.position;
            pos.y = pos.y - 100;
            Switches[SwitchID].SwitchAfterEvent.position = pos;
            pos = Switches[SwitchID].SwitchEvent.position;
            pos.y = pos.y + 100;
            Switches[SwitchID].SwitchEvent.position = pos;
        }
        else
        {
            Vector3 pos = Switches[SwitchID].SwitchAfterEvent.position;
            pos.y = pos.y + 100;
            Switches[SwitchID].SwitchAfterEvent.position = pos;
            pos = Switches[SwitchID].SwitchEvent.position;
            pos.y = pos.y - 100;
            Switches[SwitchID].SwitchEvent.position = pos;
        }
    }

    /// <summary>
    /// Does nothing while Menu.GUIPressed is set or the switch animation is still playing; the
    /// matching clip is added as "close" or "open" on every call before that check.
    /// </summary>
    public void SwitchOnOff(int ID)
    {
        if (!Menu.GUIPressed)
        {
            if (Switches[ID].SwitchOnOF)
            {
                Animation anim = Switches[ID].Switch.GetComponent<Animation>();
                anim.AddClip(Switches[ID].SwitchOffAnim, "close");
                if (!anim.isPlaying)
                {
                    if (Switches[ID].HasEvent)
                    {
                        SwitchEventPos();
                    }
                    if (Switches[ID].HasAudio)
                    {
                        Switches[ID].SwitchSound.Play();
                    }
                    anim.Play("close");
                    Switches[ID].SwitchOnOF = !Switches[ID].SwitchOnOF;
                }
            }

            else
            {
                Animation anim = Switches[ID].Switch.GetComponent<Animation>();
                anim.AddClip(Switches[ID].SwitchOnAnim, "open");
                if (!anim.isPlaying)
                {
                    if (Switches[ID].HasEvent)
                    {
                        SwitchEventPos();
                    }
                    anim.Play("open");
                    Switches[ID].SwitchOnOF = !Switches[ID].SwitchOnOF;
                    if (Switches[ID].HasAudio)
                    {
                        Switches[ID].SwitchSound.Play();
                    }
                }
            }
        }

       

    }

    /// <summary>
    /// While LevelEnding is set, closes Time.deltaTime*2 of the remaining gap each frame, about 3%
    /// at 60 fps, so the camera slows on approach and stops within 0.2 units; MovingCamera is reset
    /// every frame of the flight.
    /// </summary>
    void Update()
    {
        if (LevelEnding)
        {
            MCamera.rotation = Quaternion.Lerp(MCamera.rotation, EndCameraRotation,Time.deltaTime*2);
            MCamera.position = Vector3.Lerp(MCamera.position, EndCameraPosition, Time.deltaTime*2);
			CameraMove.MovingCamera = false;
            if (Vector3.Distance(MCamera.position,EndCameraPosition) < 0.2f)
            {
                LevelEnding = false;
            }
        }
    }

}
