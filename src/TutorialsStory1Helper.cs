using UnityEngine;

/// <summary>
/// Story 1 tutorial starts the player at 20 hit points; this needs the named FPS player object in
/// the scene.
/// </summary>
public class TutorialsStory1Helper : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	
		FPSPlayer fpsPlayer = GameObject.Find ("!!!FPS Player Main/FPS Player").GetComponent<FPSPlayer> ();
		fpsPlayer.hitPoints = 20f;
		fpsPlayer.updateHitPoint();
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	


}
