/*
 * Callbacks raised by a pause menu: continue, exit, and changes to music, sound, sensitivity and
 * left-hand aim.
 */
using UnityEngine;

public interface IPauseCallback
{
    void OnContinue();
    void OnExit();
    void OnUpdateMusicState(bool flag);
    void OnUpdateSoundState(bool flag);
    void OnUpdateSensitivity(float v);
    void OnUpdateLeftHandAimState(bool flag);
}
