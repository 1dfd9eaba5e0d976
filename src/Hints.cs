/*
 * Keeps the player's hint count, saved under PlayerPrefs key "h", and drives the hint, purchase,
 * intro and loading panels by placing them at local y 0 to show and y -5000 to hide. A hint
 * request through helperClicked plays a video via CytarenSdk; its callback WatchVideoSuc calls
 * hintsRequesterYes, which asks the scene's GUI object to show the hint and spends one. Purchases
 * go out as a "buyProduct" message and come back through hintsPurchased, which adds hints and
 * opens the requester. Panels that cover the game also toggle the finger-gesture object, which
 * OnLevelWasLoaded finds again in each scene.
 */
using UnityEngine;
using System.Collections;
using System;


[Serializable]
public class Hints : MonoBehaviour
{

    /// <summary>
    /// Found again on each scene load and may be null, which setFingerGestures allows for.
    /// </summary>
    public GameObject fingerGestures;
	public int hints;
	/// <summary>
	/// askHint is the parameter of the request in progress; lastHint is the one last paid for,
	/// which makes a repeat request in Prison free.
	/// </summary>
	string askHint = string.Empty;
	string lastHint = string.Empty;

	/// <summary>
	/// Whether the request in progress costs a hint; helperClicked resets it to true on every
	/// request.
	/// </summary>
	bool use1Hint = true;
    bool canShowBanner = true;


	/// <summary>
	/// Set to the Panel-Hints object by Start and showHideHelper; static, so all instances share
	/// it.
	/// </summary>
	[NonSerialized]
    public static GameObject myHintButton;

    public void addHints (int num)
	{
		// Saves straight after adding, so bought hints persist even if the app quits before
		// another save; num may be any int.
		hints += num;
		PlayerPrefs.SetInt("h", hints);
		PlayerPrefs.Save();
	}

	public void afterInitPurchase ()
	{
		showHidePurchase(false);
	}

	public void closeHintsRequester ()
	{
		// Moves the requester 5000 units below, keeping x and z, and turns finger gestures back
		// on.
		GameObject.Find("Panel-HintsRequester").transform.localPosition = new Vector3(GameObject.Find("Panel-HintsRequester").transform.localPosition.x, - 5000f, GameObject.Find("Panel-HintsRequester").transform.localPosition.z);
		setFingerGestures(true);
	}

    public void disableBanner()
    {
        canShowBanner = false;
    }

	public void exitPrisonIntro ()
	{
		GameObject.Find("Panel-PrisonIntro").transform.localPosition = new Vector3(GameObject.Find("Panel-PrisonIntro").transform.localPosition.x, - 5000f, GameObject.Find("Panel-PrisonIntro").transform.localPosition.z);
	}

	public void fbButton ()
	{
		showHidePurchase(false);
	}

	/// <summary>
	/// The video pays for the hint: one is added when use1Hint is true, and hintsRequesterYes then
	/// takes it off, so the hints already owned are kept.
	/// </summary>
	public void WatchVideoSuc ()
    {
		if (use1Hint)
		{
			hints++;
		}
		hintsRequesterYes();
	}

    public void helperClicked(string param)
    {
        // Requests are ignored while a level is loading. Outside Prison each request costs a hint;
        // in Prison, after paying for "A", asking for "A" again sets use1Hint false, so
        // WatchVideoSuc adds nothing and hintsRequesterYes takes nothing.
        if (!Application.isLoadingLevel)
        {            
            use1Hint = true;
            if (Application.loadedLevelName == "Prison")
            {
                if (param == lastHint)
                {
                    use1Hint = false;
                }
            }
            askHint = param;
            // The hint is shown and paid for only from the callback passed here.
            CytarenSdk.PlayVideo(WatchVideoSuc);
        }
    }

	public void hints2 ()
	{
		// Sends buyProduct to the components of this object, then hides the purchase panel at
		// once; the count changes later, in hintsPurchased.
		gameObject.SendMessage("buyProduct", "2hints");
		afterInitPurchase();
	}

	public void hints5 ()
	{
		gameObject.SendMessage("buyProduct", "5hints");
		afterInitPurchase();
	}

	public void hintsClose ()
	{
		showHidePurchase(false);
		closeHintsRequester();
	}

	public void hintsPurchased (string purchaseItem)
	{
		// Only "5hints" and "2hints" add hints; any other id still reopens the requester with the
		// count unchanged.
		if (purchaseItem == "5hints")
        {
			addHints(5);
		}
		if (purchaseItem == "2hints")
        {
			addHints(2);
		}
		showHintsRequester();
	}

	public void hintsRequesterNo ()
	{
        Debug.Log("hintsRequesterNo");
		closeHintsRequester();
	}

	public void hintsRequesterYes ()
	{
		// The hint is always shown, through "!!initGUI" in Prison or "_GUI" elsewhere; the count
		// drops and lastHint is recorded only when use1Hint is true.
		if (Application.loadedLevelName == "Prison")
        {
			GameObject.Find("!!initGUI").SendMessage("tsShowHint");
        }
		else
        {
			GameObject.Find("_GUI").SendMessage("tsShowHint");
        }
        if (use1Hint)
        {
            lastHint = askHint;
            hints--;
            PlayerPrefs.SetInt("h", hints);
            PlayerPrefs.Save();
        }
	}

	/// <summary>
	/// Shows the loading panel at y 0 and starts an iTween move to local y -1000 over 2 seconds
	/// with easeoutcubic; the coroutine itself only waits one frame.
	/// </summary>
	public IEnumerator loading (int lev)
	{
		GameObject panelObject = GameObject.Find("Panel-loading");
		panelObject.transform.localPosition = new Vector3(panelObject.transform.localPosition.x, 0, panelObject.transform.localPosition.z);
		iTween.MoveTo(panelObject, new Boo.Lang.Hash { { "y", -1000 }, { "time", 2f }, { "islocal", true }, { "easetype", "easeoutcubic" } });
		
        yield return null;
	}

	public void Main ()
	{
	}
    public void OnLevelWasLoaded()
    {
        // The Prison scene names its gesture object "!!FingerGestureObj", other scenes
        // "_FingerGestureObj", so the reference is refreshed per scene.
        if (Application.loadedLevelName == "Prison")
        {
            fingerGestures = GameObject.Find("!!FingerGestureObj");
        }
        else
        {
            fingerGestures = GameObject.Find("_FingerGestureObj");
        }
    }

	public void prisonIntro ()
	{
		// The "ghf" key makes the free hint a one-time gift: the first call sets it and adds and
		// saves one hint, and later calls only show the panel.
		if (!PlayerPrefs.HasKey("ghf"))
		{
			PlayerPrefs.SetInt("ghf", 1);
			hints++;
			PlayerPrefs.SetInt("h", hints);
			PlayerPrefs.Save();
		}
		GameObject.Find("Panel-PrisonIntro").transform.localPosition = new Vector3(GameObject.Find("Panel-PrisonIntro").transform.localPosition.x, 0, GameObject.Find("Panel-PrisonIntro").transform.localPosition.z);
		
		// The panel starts at scale 0.1, and iTween grows it to 1 over 1 second with easeoutback.
		GameObject.Find("Panel-PrisonIntro").transform.localScale = new Vector3(0.1f, 0.1f, 1);
		iTween.ScaleTo(GameObject.Find("Panel-PrisonIntro"), new Boo.Lang.Hash { { "x", 1 }, { "y", 1 }, { "time", 1f }, { "islocal", true }, { "easetype", "easeoutback" } });
	}

	public void setFingerGestures (bool enable)
	{
		// Does nothing when no gesture object was found.
		if (fingerGestures != null)
        {
			fingerGestures.SetActive(enable);
        }
	}

	public void setLabelText (string objectName, string myText)
	{
		GameObject.Find(objectName).GetComponent<UILabel>().text = myText;
	}

	public IEnumerator showHideHelper (bool show)
	{
        // Reloads the saved count and caches Panel-Hints in the same way as Start; gameController
        // sends this message when a scene starts.
        if (PlayerPrefs.HasKey("h"))
        {
            hints = PlayerPrefs.GetInt("h");
        }

		GameObject panelObject = GameObject.Find("Panel-Hints");
		myHintButton = panelObject;
        yield return null;
	}

	public void showHidePurchase (bool show)
	{
		GameObject panelObject = GameObject.Find("Panel-Purchase");
		// Showing the purchase panel turns finger gestures off; hiding it turns them on again.
		if (show)
		{
			panelObject.transform.localPosition = new Vector3(panelObject.transform.localPosition.x, 0, panelObject.transform.localPosition.z);
			setFingerGestures(false);
		}
		else
		{
			panelObject.transform.localPosition = new Vector3(panelObject.transform.localPosition.x, - 5000f, panelObject.transform.localPosition.z);
			setFingerGestures(true);
		}
	}

	public void showHintsRequester ()
	{
		GameObject.Find("Panel-HintsRequester").transform.localPosition = new Vector3(GameObject.Find("Panel-HintsRequester").transform.localPosition.x, 0, GameObject.Find("Panel-HintsRequester").transform.localPosition.z);
		// Builds the prompt from the current count: 3 gives "You have 3 hints", exactly 1 uses the
		// singular text, and 0 still reads "You have 0 hints".
		string txt = "You have " + hints + " hints\nDo you\nwant to use one now?";
		if (hints == 1)
		{
			txt = "You have one hint\nDo you\nwant to use it now?";
		}
		
		setLabelText("Label-HintsRequester", txt);
		
		setFingerGestures(false);
	}

	public IEnumerator Start ()
	{
        // Loads the saved count only when "h" exists; otherwise the inspector value of hints is
        // kept.
        if (PlayerPrefs.HasKey("h"))
        {
            hints = PlayerPrefs.GetInt("h");
        }

		GameObject panelObject = GameObject.Find("Panel-Hints");
		myHintButton = panelObject;
        yield return null;
	}

	public void twButton ()
	{
		showHidePurchase(false);
	}

	public void updateHints (int num)
	{
		// Sets the count without saving it to PlayerPrefs.
		hints = num;
    }

    /// <summary>
    /// Plays the same loading-panel animation as loading.
    /// </summary>
    IEnumerator LoadLv(int lev)
    {
        GameObject panelObject = GameObject.Find("Panel-loading");
        panelObject.transform.localPosition = new Vector3(panelObject.transform.localPosition.x, 0, panelObject.transform.localPosition.z);
        iTween.MoveTo(panelObject, new Boo.Lang.Hash { { "y", -1000 }, { "time", 2f }, { "islocal", true }, { "easetype", "easeoutcubic" } });
        yield return null;
    }
}
