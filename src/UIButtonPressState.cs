using UnityEngine;

public class UIButtonPressState : MonoBehaviour
{
	public string name;
	public string originalName;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// This press receiver takes no action.
	/// </summary>
	public void OnPress(bool isPressed)
	{	
	}
}
