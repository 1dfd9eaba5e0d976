/*
 * On click, and only when sound is on, sends messageName to the object named UIBackgroundAudio, or
 * to SnipUIManager if the first is not found.
 */
using UnityEngine;


[AddComponentMenu("NGUI/Interaction/BRAVANIA UIButtonSoundGobal")]
public class UIButtonSoundGobal : MonoBehaviour {

	public string messageName;

	void Start () {
	
	}
	
	void Update () {
	
	}
	void OnClick()
	{
		if(GameSetting.GetInstance().playerConfiguration.isSoundOn)
		{
			GameObject go = GameObject.Find("UIBackgroundAudio");
			if(go!=null)
			{
				go.SendMessage(messageName);
			}
			else
			{
				go = GameObject.Find("SnipUIManager");
				if(go!=null)
				{ 
					go.SendMessage(messageName);
				}
			}
				
		}

		
	}
}
