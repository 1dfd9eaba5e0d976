using UnityEngine;

public class UIBackgroundAudioController : MonoBehaviour {
	public GameObject backgroundAudio;
	
	// Use this for initialization
	void Start () {
		// Only one music object is created. Its name must match what UIButtonSoundGobal looks up.
		if(GameObject.Find("UIBackgroundAudio")==null)
		{
			GameObject go = Instantiate(backgroundAudio) as GameObject;
			go.name="UIBackgroundAudio";
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
