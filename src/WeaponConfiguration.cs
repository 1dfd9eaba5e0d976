using UnityEngine;

/// <summary>
/// The items of the shop; the gloves ship as a data table (GameSetting.RES_TEXT_GLOVES).
/// </summary>
public class WeaponConfiguration
{
	public class ShopItem
	{
		public string itemId;
	}

	/// <summary>
	/// The glove worn raises the rate of the gold earned: increaseCash 0.2 gives 1.2 times as much.
	/// </summary>
	public class Glove : ShopItem
	{
		public float increaseCash;
	}
}
