using UnityEngine;

/// <summary>
/// Loads the sniper game's scenes and remembers the scene each load came from, so a back button
/// can return there. What a scene needs from the one before is handed over in nextMission (the
/// mission to play) and transmitObject (e.g. "bank": the page the shop opens on).
/// </summary>
public class LevelController
{
	public static StaticMissionContent.Mission nextMission;

	public string transmitObject;

	string lastLevel;

	static LevelController instance;

	public static LevelController GetInstance ()
	{
		if (instance == null) {
			instance = new LevelController ();
		}
		return instance;
	}

	public void loadLevelAsync (string name)
	{
		lastLevel = Application.loadedLevelName;
		Application.LoadLevelAsync (name);
	}

	/// <summary>
	/// Back to the scene the last loadLevelAsync left; going back is not remembered.
	/// </summary>
	public void backLastLevel ()
	{
		Application.LoadLevelAsync (lastLevel);
	}
}
