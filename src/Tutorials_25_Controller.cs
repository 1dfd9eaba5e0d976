/*
 * Shows the stage 25 prompt, then reacts to region clicks only once the player's sensitivity
 * setting is above 0.4; it then finishes the stage, queues stage 26 after 0.35 s, fades the mask
 * and removes itself.
 */
using UnityEngine;

public class Tutorials_25_Controller : TutorialsBase {

	public SnipUIPauseManager pauseManager;
	// Use this for initialization
	void Start () {
		controller.eventObject = this.gameObject;
		controller.ShowMMAndWord(GameSetting.GetInstance().wordManager.GetWord("m26"));
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnRegionClick()
	{
		Debug.Log ("OnRegionClick");
		if(this.enabled)
		{
			if(GameSetting.GetInstance().playerConfiguration.sensitivity > 0.4f)
			{
				playerTutorialsController.OnStateOver(25);
				playerTutorialsController.loadTutorialsState(26,0.35f);

				controller.ShowMaskDisappear();
				// Disabling makes the enabled check above reject further clicks during the 0.4 s
				// before destruction, so the hand-over runs once.
				this.enabled = false;
				GameSetting.GetInstance().playerConfiguration.sensitivity = 0.5f;
				GameObject.Destroy(this.gameObject,0.4f);

			}
		}
	}
}
