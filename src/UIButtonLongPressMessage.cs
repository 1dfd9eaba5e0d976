/*
 * Sends functionName to target, passing this object, once a press has been held for more than two
 * seconds of real time; releasing earlier cancels it.
 */
using UnityEngine;

public class UIButtonLongPressMessage : MonoBehaviour {
	public GameObject target;
	public string functionName;
	
	/// <summary>
	/// -1 means no press is being timed.
	/// </summary>
	float pressTime=-1;
	// Use this for initialization
	void Start () {
		pressTime=-1;
	}
	
	// Update is called once per frame
	void Update () {
		if(pressTime>0 && Time.realtimeSinceStartup - pressTime>2)
		{
			pressTime = -1;
			if(target!=null && functionName!=null)
			{
				target.SendMessage(functionName,gameObject, SendMessageOptions.DontRequireReceiver);

			}
		}
	}
	
	
	void OnPress(bool isPressed)
	{
		if(this.enabled)
		{
			if (isPressed)
			{
				pressTime = Time.realtimeSinceStartup;
			}
			else
			{
				pressTime=-1;
			}
		}
	}
}
