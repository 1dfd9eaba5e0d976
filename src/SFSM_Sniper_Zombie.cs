using UnityEngine;

/// <summary>
/// A story mission's state machine, on the story's object (in the scene or the prefab
/// Resources "Story/&lt;story&gt;"). The story's kind, its enemy type and the zombie types it sends
/// are set in the inspector; StoryController hands it the mission and enables it. It counts the
/// mission's shots, headshots and their gold, and is over when the mission fails; enabling it again
/// (StoryController.continueMission) starts it again.
/// </summary>
public class SFSM_Sniper_Zombie : MonoBehaviour
{
	/// <summary>
	/// Protect: an NPC must survive, its hp shown by the UI.
	/// </summary>
	public enum StoryEnemyType
	{
		Normal,
		Protect
	}

	/// <summary>
	/// Kill: a number of zombies to kill; Time: a time to hold out.
	/// </summary>
	public enum StoryType
	{
		Kill,
		Time
	}

	public StoryType storyType;
	public StoryEnemyType storyEnemyType;
	public string[] zombieTypes;

	public StoryController storyController;
	public StaticMissionContent.Mission mission;
	public bool isOver;

	public int shotNum;
	public int headShotNum;
	public int gold;

	void OnEnable ()
	{
		isOver = false;
	}

	void addShot ()
	{
		shotNum++;
	}

	void addHeadShot (int gold)
	{
		headShotNum++;
		this.gold += gold;
	}

	void OnMissionFailed ()
	{
		isOver = true;
		enabled = false;
	}
}
