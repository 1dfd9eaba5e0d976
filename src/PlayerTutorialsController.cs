using UnityEngine;

public class PlayerTutorialsController : MonoBehaviour
{
	public void OnStateOver(int state) { }
	public void loadTutorialsState(int state, float delay) { }
}
