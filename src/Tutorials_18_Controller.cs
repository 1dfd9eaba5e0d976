/*
 * Tutorial step 18 shows guide text "m19" and receives mask releases through eventObject. Two
 * seconds after the first release it marks state 18 over, queues state 19 after 0.2 s, fades the
 * mask, and destroys itself 0.4 s later.
 */
using UnityEngine;
using System.Collections;

public class Tutorials_18_Controller : TutorialsBase
{
		IEnumerator finishDelay (float delay)
		{
				yield return new WaitForSeconds (delay);
				
				playerTutorialsController.OnStateOver (18);
				playerTutorialsController.loadTutorialsState (19, 0.2f);
				
				controller.ShowMaskDisappear ();
		
				this.enabled = false;
			
				Destroy (this.gameObject, 0.4f);
				
		}
	
	
		public void OnMaskRelease ()
		{
				if (this.enabled) {
						StartCoroutine (finishDelay (2f));
					
						// Disabling at once ignores further releases during the two-second wait;
						// the coroutine keeps running because disabling a MonoBehaviour does not
						// stop its coroutines.
						this.enabled = false;
				}
				
		}
	
		// Use this for initialization
		void Start ()
		{
		
				controller.ShowMMAndWord (GameSetting.GetInstance ().wordManager.GetWord ("m19"));
			
				controller.eventObject = this.gameObject;
		}
	
		// Update is called once per frame
		void Update ()
		{
	
		}
}
