/*
 * Holds store identifiers and shared helpers for rating the game, filling price labels and
 * clearing saved preferences. Start keeps the object alive across scenes and, when
 * androidSameAsAbove is set, copies bundleIdentifier into androidID, which rateButtonPressed and
 * GameOver's rate button use to build a market link. setPriceLabels passes the two static price
 * strings through removeLineBreak and writes them into labels under Panel-Purchase.
 * resetPlayerPrefs wipes the saved preferences but keeps eight keys, which it reads first and
 * writes back afterwards.
 */
using UnityEngine;
using System;


[Serializable]
public class GameFunctions : MonoBehaviour
{
	/// <summary>
	/// Static, so code elsewhere can set the displayed prices before setPriceLabels runs; both
	/// start as "GET IT".
	/// </summary>
	[NonSerialized]
	public static string price2Hints = "GET IT";
    [NonSerialized]
	public static string price5Hints = "GET IT";
	public string androidID = string.Empty;
	/// <summary>
	/// When true, Start overwrites androidID with bundleIdentifier.
	/// </summary>
	public bool androidSameAsAbove = true;
	public string bitlyIOS = string.Empty;
	public string bitlyAndroid = string.Empty;
	public string gameName = string.Empty;
	public string iTunesID = string.Empty;
	public string bundleIdentifier = string.Empty;
	public bool isAmasonStore = false;


	public void Main ()
	{
	}

	public void rateButtonPressed ()
	{
		// Opens the market page for androidID, which Start may already have replaced with
		// bundleIdentifier.
		Application.OpenURL("market://details?id=" + androidID);
	}

	/// <summary>
	/// Rebuilds the string one character at a time, so its length is unchanged; an empty input
	/// returns empty, and a null input throws on Length.
	/// </summary>
	public string removeLineBreak (string priceItem)
	{
		string original = priceItem;
		priceItem = string.Empty;
		
		for (int i = 0; i < original.Length; i++)
		{
			// 160 is the no-break space; it becomes a plain space.
			if (original[i] == 160)
			{
				priceItem = priceItem + " ";
			}
			else
			{
				priceItem = priceItem + original[i];
			}
		}
		
		return priceItem;
	}


	/// <summary>
	/// Each kept key is read first, with -1 meaning absent, so a key is restored only when it
	/// existed with a value of 0 or more; a stored negative value is dropped.
	/// </summary>
	public void resetPlayerPrefs ()
	{
		int gift = - 1;
		int boot = - 1;
		int gamenewsshow = - 1;
		int hints = - 1;
		int mEnable_AdC = - 1;
		int AdCDownloadStop = - 1;
		int socialPostCount = - 1;
		int showInstructions = - 1;

		if (PlayerPrefs.HasKey("showInstructions"))
		{
			showInstructions = PlayerPrefs.GetInt("showInstructions");
		}
		if (PlayerPrefs.HasKey("socialPostCount"))
		{
			socialPostCount = PlayerPrefs.GetInt("socialPostCount");
		}
		if (PlayerPrefs.HasKey("AdCDownloadStop"))
		{
			AdCDownloadStop = PlayerPrefs.GetInt("AdCDownloadStop");
		}
		if (PlayerPrefs.HasKey("mEnable_AdC"))
		{
			mEnable_AdC = PlayerPrefs.GetInt("mEnable_AdC");
		}
		if (PlayerPrefs.HasKey("NotifyGift"))
		{
			gift = PlayerPrefs.GetInt("NotifyGift");
		}
		if (PlayerPrefs.HasKey("boot"))
		{
			boot = PlayerPrefs.GetInt("boot");
		}
		if (PlayerPrefs.HasKey("gamenewsshow"))
		{
			gamenewsshow = PlayerPrefs.GetInt("gamenewsshow");
		}
		if (PlayerPrefs.HasKey("h"))
		{
			hints = PlayerPrefs.GetInt("h");
		}
		// The wipe and save come before any write-back, so the restored keys are the only ones
		// that remain.
		PlayerPrefs.DeleteAll();
		PlayerPrefs.Save();
		if (showInstructions > - 1)
		{
			PlayerPrefs.SetInt("showInstructions", showInstructions);
		}
		if (socialPostCount > - 1)
		{
			PlayerPrefs.SetInt("socialPostCount", socialPostCount);
		}
		if (AdCDownloadStop > - 1)
		{
			PlayerPrefs.SetInt("AdCDownloadStop", AdCDownloadStop);
		}
		if (mEnable_AdC > - 1)
		{
			PlayerPrefs.SetInt("mEnable_AdC", mEnable_AdC);
		}
		if (gift > - 1)
		{
			PlayerPrefs.SetInt("NotifyGift", gift);
		}
		if (boot > - 1)
		{
			PlayerPrefs.SetInt("boot", boot);
		}
		if (gamenewsshow > - 1)
		{
			PlayerPrefs.SetInt("gamenewsshow", gamenewsshow);
		}
		if (hints > - 1)
		{
			PlayerPrefs.SetInt("h", hints);
		}
		// The second save persists the restored keys.
		PlayerPrefs.Save();
	}


	public void setPriceLabels ()
	{
		// Each label is looked up by its full path and skipped when it is not in the current
		// scene.
		GameObject go = GameObject.Find("Panel-Purchase/Button-2Hints/Price/Label-Price");
		
		if (go != null)
		{
			go.GetComponent<UILabel>().text = removeLineBreak(price2Hints);
		}
		
		go = GameObject.Find("Panel-Purchase/Button-5Hints/Price/Label-Price");
		if (go != null)
		{
			go.GetComponent<UILabel>().text = removeLineBreak(price5Hints);
		}
	}


	public void Start ()
	{
		DontDestroyOnLoad(gameObject);
		// Runs after DontDestroyOnLoad, so the persistent object carries the final androidID.
		if (androidSameAsAbove)
		{
			androidID = bundleIdentifier;
		}
	}
}
