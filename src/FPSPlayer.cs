using UnityEngine;

/// <summary>
/// The sniper game's player (object "!!!FPS Player Main/FPS Player"): its hit points, shown by the
/// sniper UI with their share of maximumHitPoints.
/// </summary>
public class FPSPlayer : MonoBehaviour
{
	public float hitPoints = 100f;

	public float maximumHitPoints = 100f;

	public SnipUIManager snipUIManager;

	public void updateHitPoint ()
	{
		snipUIManager.OnUpdateHp (hitPoints / maximumHitPoints, (int)hitPoints);
	}
}
