using UnityEngine;

public class FPSPlayer : MonoBehaviour
{
	public float hitPoints;
	public void updateHitPoint() { }
}
