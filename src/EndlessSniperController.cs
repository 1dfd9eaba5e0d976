using UnityEngine;

/// <summary>
/// The zombies' environment in the endless game: the same as a story mission's.
/// </summary>
public class EndlessSniperController : PlayerPropsManager
{
}
