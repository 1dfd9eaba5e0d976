using UnityEngine;

public class PlayerConfiguration
{
	public int completeMissionsCount;
	public WeaponConfiguration.ShopItem glove;
	public string[] meetZombieTypes;
	public float sensitivity;
	public bool isSoundOn;
	public bool isMusicOn;
	public float GetLevelRate() { return 0; }
}
