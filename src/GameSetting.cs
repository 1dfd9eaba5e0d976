using UnityEngine;

public class GameSetting
{
	public enum BANK_SOURCE { TOPBAR }
	public const string RES_TEXT_ZOMBIE_MISSION = "";
	public PlayerConfiguration playerConfiguration;
	public WordManager wordManager;
	public BANK_SOURCE bankSource;
	public bool isTutorialsOver;
	public static GameSetting GetInstance() { return null; }
	public WeaponConfiguration.Glove gloveWithId(string id) { return null; }
	public void addGold(int gold) { }
	public void purchaseSingleResource(Resource res) { }
	public void save() { }
	public void reset() { }
}
