using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Loads the sniper game's scenes and remembers, in order, the scenes the loads came from, so a
/// back button can return through them. What a scene needs from the one before is handed over in
/// nextMission (the mission to play) and transmitObject (e.g. "bank": the page the shop opens on).
/// </summary>
public class LevelController
{
	public static StaticMissionContent.Mission nextMission;

	public string transmitObject;

	Stack<string> lastLevels = new Stack<string> ();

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
		lastLevels.Push (Application.loadedLevelName);
		Application.LoadLevelAsync (name);
	}

	/// <summary>
	/// Back to the scene the latest loadLevelAsync left, which is then forgotten.
	/// </summary>
	public void backLastLevel ()
	{
		Application.LoadLevelAsync (lastLevels.Pop ());
	}
}
