using UnityEngine;

public class WeaponConfiguration
{
	public class ShopItem { public string itemId; }
	public class Glove : ShopItem { public float increaseCash; }
}
