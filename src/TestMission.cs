using UnityEngine;

/// <summary>
/// Ticking test in the inspector resets GameSetting once, then the flag clears itself.
/// </summary>
public class TestMission : MonoBehaviour {

	public bool test;

	public int index;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (test) {
			GameSetting.GetInstance().reset();

			test= false;

		}
	}
}
