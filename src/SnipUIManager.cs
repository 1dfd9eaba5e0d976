using UnityEngine;

public class SnipUIManager : MonoBehaviour
{
	public StoryController storyController;
	public PlayerPropsManager playerPropsManager;
	public void setStoryType(SFSM_Sniper_Zombie.StoryType storyType, SFSM_Sniper_Zombie.StoryEnemyType storyEnemyType) { }
	public void ShowHeadShot(int gold) { }
	public void OnUpdateKillStreak(int num) { }
	public void OnUpdateKillNum(int num, int sum) { }
	public void OnUpdateTime(float time) { }
	public void OnUpdateHp(float rate, int hp) { }
	public void ShowNewZombieTypeController(string[] types) { }
}
