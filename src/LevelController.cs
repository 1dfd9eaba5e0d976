using UnityEngine;

public class LevelController
{
	public static StaticMissionContent.Mission nextMission;
	public string transmitObject;
	public static LevelController GetInstance() { return null; }
	public void loadLevelAsync(string name) { }
	public void backLastLevel() { }
}
