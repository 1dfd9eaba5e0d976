/*
 * Two-step tutorial stage: the first mask release swaps the first prompt for the second, and the
 * next release closes stage 1 and hands over to stage 2.
 */
using UnityEngine;

public class Tutorials_1_Controller : TutorialsBase {
	public int step;

	// Use this for initialization
	void Start () {
		controller.eventObject = this.gameObject;
		controller.ShowMMAndWord(GameSetting.GetInstance().wordManager.GetWord("m1"));
		step=1;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnMaskRelease()
	{
		if(step==1)
		{
			controller.ShowMMAndWord(GameSetting.GetInstance().wordManager.GetWord("m2"));
			step++;
		}
		else if(step>1)
		{
			// The stage is reported over and stage 2 is loaded with a zero delay before this
			// object destroys itself.
			playerTutorialsController.OnStateOver(1);
			playerTutorialsController.loadTutorialsState(2,0);
			Destroy(this.gameObject);
		}
	}
}
