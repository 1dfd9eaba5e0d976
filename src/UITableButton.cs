using UnityEngine;

public class UITableButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// NGUI press, drag and scroll events arrive here and take no action.
	/// </summary>
	void OnPress(bool pressed)
	{
	}

	void OnDrag(Vector2 delta)
	{
	}
	
	void OnScroll(float delta)
	{
	}
}
