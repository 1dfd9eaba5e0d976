using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The sniper game's settings, one for the whole run: the player's configuration kept in
/// PlayerPrefs (loaded on the first GetInstance), the gloves and the mission table that ship as
/// data, the words, and where the bank was opened from.
/// </summary>
public class GameSetting
{
	public enum BANK_SOURCE
	{
		TOPBAR
	}

	public const string RES_TEXT_ZOMBIE_MISSION = "Data/ZombieMission";
	public const string RES_TEXT_GLOVES = "Data/Gloves";

	public PlayerConfiguration playerConfiguration;
	public WordManager wordManager;
	public BANK_SOURCE bankSource;
	public bool isTutorialsOver;
	public StaticMissionContent staticMissionContent;

	WeaponConfiguration.Glove[] gloves;

	static GameSetting instance;

	public static GameSetting GetInstance ()
	{
		if (instance == null) {
			instance = new GameSetting ();
		}
		return instance;
	}

	GameSetting ()
	{
		load ();
		wordManager = new WordManager ();
		gloves = loadGloves ();
		// The missions read the completed-mission count through this object, so they are built
		// after the configuration is loaded.
		staticMissionContent = new StaticMissionContent (this);
	}

	/// <summary>
	/// The glove with this item id, or null when none has it (no glove equipped).
	/// </summary>
	public WeaponConfiguration.Glove gloveWithId (string id)
	{
		for (int i = 0; i < gloves.Length; i++) {
			if (gloves [i].itemId == id) {
				return gloves [i];
			}
		}
		return null;
	}

	/// <summary>
	/// Adds gold in memory only; the caller saves.
	/// </summary>
	public void addGold (int gold)
	{
		playerConfiguration.gold += gold;
	}

	/// <summary>
	/// A bought resource: its cash and gold are added and kept at once.
	/// </summary>
	public void purchaseSingleResource (Resource res)
	{
		playerConfiguration.cash += res.cash;
		playerConfiguration.gold += res.gold;
		save ();
	}

	public void save ()
	{
		PlayerPrefs.SetInt ("completeMissionsCount", playerConfiguration.completeMissionsCount);
		PlayerPrefs.SetString ("glove", playerConfiguration.glove.itemId);
		PlayerPrefs.SetString ("meetZombieTypes", string.Join (",", playerConfiguration.meetZombieTypes));
		PlayerPrefs.SetFloat ("sensitivity", playerConfiguration.sensitivity);
		PlayerPrefs.SetInt ("isSoundOn", playerConfiguration.isSoundOn ? 1 : 0);
		PlayerPrefs.SetInt ("isMusicOn", playerConfiguration.isMusicOn ? 1 : 0);
		PlayerPrefs.SetInt ("gold", playerConfiguration.gold);
		PlayerPrefs.SetInt ("cash", playerConfiguration.cash);
		PlayerPrefs.SetInt ("exp", playerConfiguration.exp);
		PlayerPrefs.SetInt ("isTutorialsOver", isTutorialsOver ? 1 : 0);
		PlayerPrefs.Save ();
	}

	/// <summary>
	/// Back to a new player's configuration, saved over the old one.
	/// </summary>
	public void reset ()
	{
		playerConfiguration = new PlayerConfiguration ();
		isTutorialsOver = false;
		save ();
	}

	/// <summary>
	/// Each value missing from PlayerPrefs keeps a new player's default.
	/// </summary>
	void load ()
	{
		PlayerConfiguration pc = new PlayerConfiguration ();
		pc.completeMissionsCount = PlayerPrefs.GetInt ("completeMissionsCount", pc.completeMissionsCount);
		pc.glove.itemId = PlayerPrefs.GetString ("glove", pc.glove.itemId);
		string meet = PlayerPrefs.GetString ("meetZombieTypes", "");
		if (meet.Length > 0) {
			pc.meetZombieTypes = meet.Split (',');
		}
		pc.sensitivity = PlayerPrefs.GetFloat ("sensitivity", pc.sensitivity);
		pc.isSoundOn = PlayerPrefs.GetInt ("isSoundOn", pc.isSoundOn ? 1 : 0) == 1;
		pc.isMusicOn = PlayerPrefs.GetInt ("isMusicOn", pc.isMusicOn ? 1 : 0) == 1;
		pc.gold = PlayerPrefs.GetInt ("gold", pc.gold);
		pc.cash = PlayerPrefs.GetInt ("cash", pc.cash);
		pc.exp = PlayerPrefs.GetInt ("exp", pc.exp);
		playerConfiguration = pc;
		isTutorialsOver = PlayerPrefs.GetInt ("isTutorialsOver", 0) == 1;
	}

	/// <summary>
	/// The gloves table: a header, then one glove a line, its item id and increaseCash tab-separated.
	/// </summary>
	WeaponConfiguration.Glove[] loadGloves ()
	{
		TextAsset text = Resources.Load (RES_TEXT_GLOVES, typeof(TextAsset)) as TextAsset;
		string[] lineArray = text.text.Split ('\n');
		List<WeaponConfiguration.Glove> list = new List<WeaponConfiguration.Glove> ();
		for (int i = 1; i < lineArray.Length; i++) {
			string[] contentArray = lineArray [i].Split ('\t');
			if (contentArray.Length >= 2) {
				WeaponConfiguration.Glove glove = new WeaponConfiguration.Glove ();
				glove.itemId = contentArray [0];
				glove.increaseCash = float.Parse (contentArray [1]);
				list.Add (glove);
			}
		}
		return list.ToArray ();
	}
}
