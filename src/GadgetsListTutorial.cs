/*
 * Runs the tutorial version of the gadget chain against PMenuTutorial, with the same show, menu
 * and use steps as the main list. Using a gadget reveals its after-event object and lowers the
 * next one. Using the last stores at least Level 2 and blinks the green card reader. It then opens
 * the door and, on Invoke timers, flies the camera, shows loading text and loads the next scene.
 */
using System;
using UnityEngine;

public class GadgetsListTutorial : MonoBehaviour
{
    [SerializeField]
    public GadgetTypeTutorial[] Gadget;
    public AudioSource TakeGadgetAudio;
    public TextMesh[] CodeText;
    public string CodeNumber;
    public Transform CodePlane;
    public AudioSource CodeClickAudio;
    public PMenuTutorial Menu;
    public Transform MCamera;
    public TextMesh GadgetName;
    public Transform LoadingText;
	public Transform KeyCard_Reader_green;
    public Transform PauseButton;
    public Vector3 EndCameraPosition;
    public Vector3 EndAngle;
    Quaternion EndCameraRotation;
    public Transform ExitScalePlane;
    public AudioSource DoorAudio;
    public Animation DoorAnimation;
    bool LevelEnding = false;
	/// <summary>
	/// Current lit state of the green card reader; ExitBlink flips it.
	/// </summary>
	bool Blink;
    string CurrentLevel;


    void CameraMoveToDoor()
    {       
       
        LevelEnding = true;
    }

    /// <summary>
    /// Same wrapping dial logic as the main list, but the back and pause buttons are left alone;
    /// EnteredCode is only printed, and the match check rebuilds the same string.
    /// </summary>
    public void Coding(int num)
    {
        int Digit = System.Convert.ToInt32(CodeText[num].text) + 1;
        if (Digit == 10)
            Digit = 0;


        CodeText[num].text = System.Convert.ToString(Digit);

        string EnteredCode = CodeText[0].text + CodeText[1].text + CodeText[2].text;

        CodeClickAudio.Play();
        print("str=" + EnteredCode);
        if (CodeNumber == CodeText[0].text + CodeText[1].text + CodeText[2].text)
        {
            Vector3 PlanePos = CodePlane.position;
            PlanePos.y = PlanePos.y + 1000;
            CodePlane.position = PlanePos;

            MenuGadgetDisappear(Menu.Gadget_Number);
            GadgetDisappear(Menu.Gadget_Number);
            Menu.Coding = false;
        }
    }

    /// <summary>
    /// Started by InvokeRepeating at the level end, so the reader is on for 0.5 s, then off for 0.5
    /// s, and so on.
    /// </summary>
    void ExitBlink()
    {
        Blink = !Blink;
        KeyCard_Reader_green.gameObject.SetActive(Blink);
    }

    /// <summary>
    /// Lifts the scene gadget 1000 units out of view.
    /// </summary>
    public void GadgetDisappear(int ID)
    {
        Vector3 pos = Gadget[ID].Gadget.position;
        pos.y = pos.y + 1000;
        Gadget[ID].Gadget.position = pos;
    }
  
    public int GadgetsCount()
    {
        return Gadget.Length;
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


    void Loading()
    {
       LoadingText.gameObject.SetActive(true);
    }


    public void MenuGadgetAppear(int ID)
    {
      
            Vector3 MenuPos = Menu.Menu_Plane.position;
            MenuPos.z = MenuPos.z - 5;
        Gadget[ID].Menu_Gadget.position = MenuPos;
 

    }
    /// <summary>
    /// Follows the main list's use logic, except that it enables the next gadget's zoom plane
    /// rather than this one's, and the last gadget ends the tutorial.
    /// </summary>
    public void MenuGadgetDisappear(int ID)
    {
        if (ID < Gadget.Length-1)
        {
            Gadget[ID + 1].ScaleCameraPlane.gameObject.SetActive(true);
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
            if (Gadget[ID].Event_Gadget.tag == "Code")
            {
                pos = Gadget[ID].Event_Gadget.position;
                pos.y = pos.y + 100;
                Gadget[ID].Event_Gadget.position = pos;
               
            }
        }
        else
        {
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
            // Finishing the tutorial unlocks at least Level 2; a higher stored value is kept.
            if (PlayerPrefs.GetInt("Level")<2)
            {
                PlayerPrefs.SetInt("Level", 2);
            }
			
			// The reader starts blinking at once; the camera flight begins at 2 s, loading text at
			// 3.2 s and the scene change at 4 s.
			InvokeRepeating("ExitBlink",0,0.5f);
            Menu.SetPause = true;
            PauseButton.gameObject.SetActive(false);
            DoorAudio.Play();
            DoorAnimation.Play();

            Invoke("CameraMoveToDoor", 2);
            
            Invoke("Loading", 3.2f);
                Invoke("NewLevel", 4);
           

        }

    }

    /// <summary>
    /// Advances to the next build index while below 11; at 11 or above it reloads the current
    /// scene.
    /// </summary>
    void NewLevel()
    {
        int MyLevel = Application.loadedLevel;
        if (MyLevel < 11)
        {
            Application.LoadLevel(MyLevel + 1);
        }
        else
        {
            Application.LoadLevel(MyLevel);
        }


    }

   
    /// <summary>
    /// IDs at or past the array length toggle ExitScalePlane instead, e.g. an ID equal to
    /// Gadget.Length.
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
        else
        {
            if (ExitScalePlane.gameObject.activeSelf)
            {
                ExitScalePlane.gameObject.gameObject.SetActive(false);
            }
            else
            {
                ExitScalePlane.gameObject.gameObject.SetActive(true);
            }
        }
    }


   
    /// <summary>
    /// Has no Titanium check: every gadget gets the showcase, labelled by Gadget_Name or, when that
    /// is empty, the object name.
    /// </summary>
    public void ShowGadget(int ID)
    {
        Menu.Showing = true;
        Gadget[ID].ShowGadet.animation.Play();


       

        if (Gadget[ID].Gadget_Name != String.Empty)
        {
            GadgetName.text = Gadget[ID].Gadget_Name;
        }
        else
        {
            GadgetName.text = Gadget[ID].Gadget.name;
        }
        GadgetName.gameObject.SetActive(true); 
    }
    public void ShowGadgetDisappear(int ID)
    {
        TakeGadgetAudio.Play();
       
         Vector3 pos = Gadget[ID].ShowGadet.position;
         pos.y = pos.y + 100;
         Gadget[ID].ShowGadet.position = pos;
         if (Gadget[ID].Event_Gadget.tag != "Code")
         {
             Gadget[ID].ShowGadet.animation.Stop();
         }
       GadgetName.gameObject.SetActive(false);
        Menu.Showing = false;
    }
   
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
    /// Same camera flight as the main list, but without touching any camera movement flag.
    /// </summary>
    void Update()
    {
        if (LevelEnding)
        {
            MCamera.rotation = Quaternion.Lerp(MCamera.rotation, EndCameraRotation,Time.deltaTime*2);
            MCamera.position = Vector3.Lerp(MCamera.position, EndCameraPosition, Time.deltaTime*2);
            if (Vector3.Distance(MCamera.position,EndCameraPosition) < 0.2f)
            {
                LevelEnding = false;
            }
        }
    }

}
