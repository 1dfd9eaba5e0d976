using UnityEngine;

/// <summary>
/// These NGUI press and drag receivers take no action.
/// </summary>
public class Tutorials_25_MaskHelper : MonoBehaviour {
	

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnPress(bool pressed)
	{
	}
	void OnDrag(Vector2 delta)
	{
	}
}
