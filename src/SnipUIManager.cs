using UnityEngine;

/// <summary>
/// The story mission's UI: the panel of the story's kind (kills or time) and the NPC's hp panel in a
/// protect story, headshot gold, kill streak, the new zombie types met, and the button sounds when
/// no music object is there (UIButtonSoundGobal). Panels and labels are set in the inspector.
/// </summary>
public class SnipUIManager : MonoBehaviour
{
	public StoryController storyController;
	public PlayerPropsManager playerPropsManager;

	public GameObject killNumPanel;
	public UILabel killNumLabel;
	public GameObject timePanel;
	public UILabel timeLabel;
	public GameObject hpPanel;
	public UILabel hpLabel;
	public Transform hpBar;
	public Transform hpFrame;
	public GameObject headShotPanel;
	public UILabel headShotLabel;
	public UILabel killStreakLabel;
	public GameObject newZombieTypePanel;
	public UILabel newZombieTypeLabel;

	public float headShotShowTime = 1f;

	public AudioClip btn1;
	public AudioClip btn2;
	public AudioClip back;

	public void setStoryType (SFSM_Sniper_Zombie.StoryType storyType, SFSM_Sniper_Zombie.StoryEnemyType storyEnemyType)
	{
		killNumPanel.SetActive (storyType == SFSM_Sniper_Zombie.StoryType.Kill);
		timePanel.SetActive (storyType == SFSM_Sniper_Zombie.StoryType.Time);
		hpPanel.SetActive (storyEnemyType == SFSM_Sniper_Zombie.StoryEnemyType.Protect);
	}

	/// <summary>
	/// Shows "+gold" for headShotShowTime seconds; a new headshot shows again from its start.
	/// </summary>
	public void ShowHeadShot (int gold)
	{
		headShotLabel.text = "+" + gold;
		headShotPanel.SetActive (true);
		CancelInvoke ("hideHeadShot");
		Invoke ("hideHeadShot", headShotShowTime);
	}

	void hideHeadShot ()
	{
		headShotPanel.SetActive (false);
	}

	public void OnUpdateKillStreak (int num)
	{
		killStreakLabel.text = "x" + num;
	}

	/// <summary>
	/// Kills so far of the sum to kill: "3/10".
	/// </summary>
	public void OnUpdateKillNum (int num, int sum)
	{
		killNumLabel.text = num + "/" + sum;
	}

	/// <summary>
	/// The time in minutes and whole seconds: 75.5 shows "01:15".
	/// </summary>
	public void OnUpdateTime (float time)
	{
		int seconds = (int)time;
		timeLabel.text = string.Format ("{0:00}:{1:00}", seconds / 60, seconds % 60);
	}

	/// <summary>
	/// The hp bar takes the rate's share of its frame's width; the label shows hp, or the rate in
	/// percent when hp is not known (-1).
	/// </summary>
	public void OnUpdateHp (float rate, int hp)
	{
		hpBar.localScale = new Vector3 (hpFrame.localScale.x * rate, hpBar.localScale.y, hpBar.localScale.z);
		hpLabel.text = hp < 0 ? Mathf.RoundToInt (rate * 100) + "%" : hp.ToString ();
	}

	public void ShowNewZombieTypeController (string[] types)
	{
		newZombieTypeLabel.text = string.Join (", ", types);
		newZombieTypePanel.SetActive (true);
	}

	public void PlayButton1Sound ()
	{
		audio.PlayOneShot (btn1);
	}

	public void PlayButton2Sound ()
	{
		audio.PlayOneShot (btn2);
	}

	public void PlayButtonBackSound ()
	{
		audio.PlayOneShot (back);
	}
}
