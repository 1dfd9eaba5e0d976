using UnityEngine;

/// <summary>
/// The endless game's UI; its endless controller is the zombie environment the UI effects read.
/// </summary>
public class EndlessSniperUIManager : MonoBehaviour
{
	public EndlessSniperController endlessSniperController;
}
