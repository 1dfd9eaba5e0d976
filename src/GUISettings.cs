using UnityEngine;

/// <summary>
/// The GUI's size in its own units: the screen size, read by the menus to place their buttons.
/// </summary>
public static class GUISettings
{
	public static Vector2 MyScreen
	{
		get { return new Vector2(Screen.width, Screen.height); }
	}
}
