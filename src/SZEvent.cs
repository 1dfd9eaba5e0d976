using UnityEngine;

/// <summary>
/// Base of the sniper game's scene event scripts (such as a tutorial's zombie generator).
/// </summary>
public class SZEvent : MonoBehaviour
{
}
