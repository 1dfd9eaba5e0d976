using UnityEngine;
using System.Collections;

/// <summary>
/// Runs the tutorial's states: each step tells it when its state is over, and it brings in the next
/// state's step object after the step's delay. The last state over ends the tutorials.
/// </summary>
public class PlayerTutorialsController : MonoBehaviour
{
	// The step objects by state number, left inactive in the scene until their state loads.
	public GameObject[] tutorialsStates;

	// The state whose end ends the tutorials.
	public int lastState;

	// The last state that was over.
	public int stateOver = -1;

	public void OnStateOver (int state)
	{
		stateOver = state;
		if (state >= lastState) {
			GameSetting.GetInstance ().isTutorialsOver = true;
			GameSetting.GetInstance ().save ();
		}
	}

	public void loadTutorialsState (int state, float delay)
	{
		StartCoroutine (loadState (state, delay));
	}

	IEnumerator loadState (int state, float delay)
	{
		yield return new WaitForSeconds (delay);
		if (state < tutorialsStates.Length && tutorialsStates [state] != null) {
			tutorialsStates [state].SetActive (true);
		}
	}
}
