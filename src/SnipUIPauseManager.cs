using UnityEngine;

/// <summary>
/// The sniper game's pause panel, which a tutorial step holds a reference to.
/// </summary>
public class SnipUIPauseManager : MonoBehaviour
{
}
