/*
 * A trigger that fires once Time.time passes an expiry time set in Init to duration plus a random
 * offset.
 */
using UnityEngine;

public class TimerTrigger : BaseTrigger
{
	
	private float timerExpiration;
	
	public float duration = 1f;

	public float plusOrMinusDuration;

	// Use this for initialization
	override protected void Init ()
	{
		// The offset is the difference of two independent random draws, so it lies between minus
		// and plus plusOrMinusDuration: duration 1 with 0.5 gives 0.5 to 1.5 s.
		ResetTimer(Time.time, duration + ( (Random.value * plusOrMinusDuration) - (Random.value * plusOrMinusDuration)) );
	}
	
	// Update is called once per frame
	override protected bool Evaluate (AIBehaviors fsm)
	{
		return DidTimeExpire(Time.time);
	}
	
	public bool DidTimeExpire(float currentTime)
	{
		// Strictly later: at exactly the expiry time it does not fire yet.
		return currentTime > timerExpiration;
	}
	
	public void ResetTimer(float currentTime, float duration)
	{
		timerExpiration = currentTime + duration;
	}
}
