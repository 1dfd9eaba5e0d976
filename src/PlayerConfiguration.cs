using UnityEngine;

/// <summary>
/// The player's progress and settings, as GameSetting keeps them in PlayerPrefs; the field values
/// here are a new player's.
/// </summary>
public class PlayerConfiguration
{
	/// <summary>
	/// Level n takes n * EXP_PER_LEVEL experience to pass: 100 for level 1, 200 for level 2.
	/// </summary>
	const int EXP_PER_LEVEL = 100;

	public int completeMissionsCount;
	/// <summary>
	/// The equipped glove; an item id that no glove has means none.
	/// </summary>
	public WeaponConfiguration.ShopItem glove = new WeaponConfiguration.ShopItem { itemId = "" };
	public string[] meetZombieTypes = new string[0];
	public float sensitivity = 0.5f;
	public bool isSoundOn = true;
	public bool isMusicOn = true;
	public int gold;
	public int cash;
	/// <summary>
	/// All the experience earned so far.
	/// </summary>
	public int exp;

	/// <summary>
	/// The share (0 to 1) of the current level's experience already earned: 150 experience is
	/// level 2 with 50 of its 200, 0.25.
	/// </summary>
	public float GetLevelRate ()
	{
		int rest = exp;
		int level = 1;
		while (rest >= level * EXP_PER_LEVEL) {
			rest -= level * EXP_PER_LEVEL;
			level++;
		}
		return rest / (float)(level * EXP_PER_LEVEL);
	}
}
