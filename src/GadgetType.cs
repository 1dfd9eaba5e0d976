using UnityEngine;

/// <summary>
/// Inspector data for one gadget of a level: the object to find, its inventory copy, the object it
/// is used on, what it shows and where the camera zooms, with an optional animation and sound.
/// </summary>
[System.Serializable]
public class GadgetType 
{
public 	Transform Gadget;
public 	Transform Menu_Gadget;
public 	Transform Event_Gadget;
public 	Transform Altenative_Event_Gadget;
public 	Transform ShowGadet;
public 	Transform ScaleCameraPlane;
public 	Transform Gadget_After_Event;

public bool HasAnimation;
public Animation GadgetAnimation;
public bool HasSound;
public AudioSource GadgetSound;
public string Gadget_Name = "";
}

/// <summary>
/// The prison's gadget: GadgetType's fields, and whether it has been used.
/// </summary>
[System.Serializable]
public class GadgetType1 
{
public 	Transform Gadget;
public 	Transform Menu_Gadget;
public 	Transform Event_Gadget;
public 	Transform Altenative_Event_Gadget;
public 	Transform ShowGadet;
public 	Transform ScaleCameraPlane;
public 	Transform Gadget_After_Event;

public bool HasAnimation;
public Animation GadgetAnimation;
public bool HasSound;
public AudioSource GadgetSound;
public string Gadget_Name = "";
public bool GadgetUsed;
}

/// <summary>
/// The tutorial's gadget: GadgetType's fields without an alternative event object.
/// </summary>
[System.Serializable]
public class GadgetTypeTutorial 
{
public 	Transform Gadget;
public 	Transform Menu_Gadget;
public 	Transform Event_Gadget;
public 	Transform ShowGadet;
public 	Transform ScaleCameraPlane;
public 	Transform Gadget_After_Event;

public bool HasAnimation;
public Animation GadgetAnimation;
public bool HasSound;
public AudioSource GadgetSound;
public string Gadget_Name = "";
}
