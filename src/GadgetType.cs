using UnityEngine;

/// <summary>
/// Inspector data for one gadget of the tutorial level: the object to find, its inventory copy, the
/// object it is used on, what it shows and where the camera zooms, with an optional animation and
/// sound.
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

/// <summary>
/// A level's gadget: the tutorial's fields and another object it can be used on.
/// </summary>
[System.Serializable]
public class GadgetType : GadgetTypeTutorial
{
public 	Transform Altenative_Event_Gadget;
}

/// <summary>
/// The prison's gadget: GadgetType's fields, and whether it has been used.
/// </summary>
[System.Serializable]
public class GadgetType1 : GadgetType
{
public bool GadgetUsed;
}
