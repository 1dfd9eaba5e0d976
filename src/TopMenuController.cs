using UnityEngine;

/// <summary>
/// Top menu whose back button returns to the previous level.
/// </summary>
public class TopMenuController : MonoBehaviour
{
	PlayerConfiguration playerConfiguration;
	// Use this for initialization
	void Start ()
	{
		playerConfiguration = GameSetting.GetInstance ().playerConfiguration;
			
		updateUIContent ();
		
	}
	
	
	private void updateUIContent ()
	{
			
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	public void OnBack ()
	{
		Debug.Log ("TopMenuController OnBack");
		LevelController.GetInstance ().backLastLevel ();
		
	}
	
}
