using UnityEngine;

public class ZombieAttractTarget : MonoBehaviour
{
}
