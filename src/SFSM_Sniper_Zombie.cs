using UnityEngine;

public class SFSM_Sniper_Zombie : MonoBehaviour
{
	public enum StoryEnemyType { Normal, Protect }
	public enum StoryType { Normal }
	public bool isOver;
	public StoryController storyController;
	public StaticMissionContent.Mission mission;
	public StoryEnemyType storyEnemyType;
	public StoryType storyType;
	public string[] zombieTypes;
}
