using UnityEngine;

/// <summary>
/// An object that draws the zombies towards it, set as the zombie environment's attract target.
/// </summary>
public class ZombieAttractTarget : MonoBehaviour
{
}
