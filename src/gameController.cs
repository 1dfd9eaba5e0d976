/*
 * Prepares each scene's shared UI. Start instantiates a UIRoot from its prefab when none exists
 * and moves Panel-loading off screen. When no "Hints" object exists, it instantiates one and
 * points the UIButtonMessage targets of the purchase, hint, requester and free-hint buttons at it.
 * It then sends showHideHelper to Hints, so the saved hint count and hint panel are picked up.
 */
using UnityEngine;
using System;


[Serializable]
public class gameController : MonoBehaviour
{
	public GameObject prefab_Hints;
	public GameObject prefab_UIRoot;


	public void changeUIBMessageTarget (string objectName, GameObject target)
	{
		GameObject.Find(objectName).GetComponent<UIButtonMessage>().target = target;
	}

	public void loadLevel (int lvl)
	{
		// Loads the scene by build index.
		Application.LoadLevel(lvl);
	}

	public void Main ()
	{
	}

    public void Start()
    {
		GameObject tmpObject;
		// The UIRoot check comes first, so the panels and buttons found below exist when they come
		// from the prefab.
		if (GameObject.Find("UIRoot") == null)
		{
			tmpObject = (GameObject)Instantiate(prefab_UIRoot, Vector3.zero, Quaternion.identity);
			tmpObject.name = "UIRoot";
		}
		
		GameObject.Find("Panel-loading").transform.localPosition = new Vector3(GameObject.Find("Panel-loading").transform.localPosition.x, - 5000f, GameObject.Find("Panel-loading").transform.localPosition.z);
        Debug.Log("Panel-loading hide");
		if (GameObject.Find("Hints") == null)
		{
			tmpObject = (GameObject)Instantiate(prefab_Hints, Vector3.zero, Quaternion.identity);
			// Naming the instance "Hints" lets the check above and HintsAndPurchaseHandler find it
			// by name.
			tmpObject.name = "Hints";
			
			changeUIBMessageTarget("Button-2Hints", tmpObject);
			changeUIBMessageTarget("Button-5Hints", tmpObject);
			changeUIBMessageTarget("Panel-Purchase/Button-Close", tmpObject);
			
			changeUIBMessageTarget("Button-Hints", tmpObject);
			
			changeUIBMessageTarget("HintRequester-Offset/Button-Yes", tmpObject);
			changeUIBMessageTarget("HintRequester-Offset/Button-No", tmpObject);
			changeUIBMessageTarget("Free-Hint/Button-HintsFB", tmpObject);
			changeUIBMessageTarget("Free-Hint/Button-HintsTW", tmpObject);
		}
		
		GameObject.Find("Hints").SendMessage("showHideHelper", false);
    }
}
