/*
 * Handles one generic tutorial step. Start shows its guide text, using key "p" plus endless when
 * tab is 1 and "m" plus state + 1 otherwise. It also registers itself as the UI controller's
 * eventObject, so mask releases and trigger clicks are forwarded here. isMaskEvent decides which
 * of OnMaskRelease and OnTriggerClick can finish the step. Finishing marks the state over,
 * optionally sends a named method to a named object, optionally queues the next state, fades the
 * mask, and destroys this object after 0.4 s.
 */
using UnityEngine;

public class TutorialsStateUniversallyController : TutorialsBase
{
		public int tab;
		
		public int endless;
		
		public int state;
		
		//该状态是否监听mask点击
		public bool isMaskEvent;
		
		//完成教学后的执行事件
		public string eventObjectName;
		
		public string eventFuncName;

		//完成后是否跳转下一个状态
		public bool shouldLoadNextState;

		public float loadNextStateDelay;
		
		public void OnMaskRelease ()
		{
				// The enabled check, cleared below, lets the step finish only once.
				if (isMaskEvent && this.enabled) {
						playerTutorialsController.OnStateOver (state);
						if (eventObjectName != null && eventObjectName.Length > 0 && eventFuncName != null && eventFuncName.Length > 0) {
								
								GameObject.Find (eventObjectName).SendMessage (eventFuncName);
						}
						if (shouldLoadNextState) {
							
								// Adds 0.2 s: with loadNextStateDelay at 1, state + 1 loads after
								// 1.2 s.
								playerTutorialsController.loadTutorialsState (state + 1, loadNextStateDelay + 0.2f);
						}
						controller.ShowMaskDisappear ();
						
						this.enabled = false;
						
			
						Destroy (this.gameObject, 0.4f);
				}

		}
		
		public void OnTriggerClick ()
		{
				if (!isMaskEvent && this.enabled) {
						playerTutorialsController.OnStateOver (state);
						if (eventObjectName != null && eventObjectName.Length > 0 && eventFuncName != null && eventFuncName.Length > 0) {

								GameObject.Find (eventObjectName).SendMessage (eventFuncName);
						}
						if (shouldLoadNextState) { 
								playerTutorialsController.loadTutorialsState (state + 1, loadNextStateDelay + 0.2f);
						}
						controller.ShowMaskDisappear ();
						
						this.enabled = false;

						Destroy (this.gameObject, 0.4f);
			
				}
		}
		
	// Use this for initialization
	void Start ()
	{
			if(tab == 1)
			{
				controller.ShowMMAndWord (GameSetting.GetInstance ().wordManager.GetWord ("p"+endless));
			}
			else
			{
				// The key is one ahead of the state: state 3 shows "m4".
				controller.ShowMMAndWord (GameSetting.GetInstance ().wordManager.GetWord ("m" + (state+1)));
			}
		
			controller.eventObject = this.gameObject;
		
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
