/*
 * Declares SwitchesType and SwitchesType1, two serializable field holders with identical members:
 * a switch transform, its on/off flag (false by default), on and off clips, and sound and event
 * fields each paired with a Has flag.
 */
using UnityEngine;

[System.Serializable]
public class SwitchesType 
{
public 	Transform Switch;
public 	bool SwitchOnOF = false;
public 	AnimationClip SwitchOnAnim;
public 	AnimationClip SwitchOffAnim;

public bool HasAudio;
public AudioSource SwitchSound;

public bool HasEvent;
public	 Transform SwitchEvent;
public	 Transform SwitchAfterEvent;
}

[System.Serializable]
public class SwitchesType1 
{
public 	Transform Switch;
public 	bool SwitchOnOF = false;
public 	AnimationClip SwitchOnAnim;
public 	AnimationClip SwitchOffAnim;

public bool HasAudio;
public AudioSource SwitchSound;

public bool HasEvent;
public	 Transform SwitchEvent;
public	 Transform SwitchAfterEvent;
}
