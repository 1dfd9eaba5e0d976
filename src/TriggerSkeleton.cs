/*
 * Trigger whose Init does nothing and whose Evaluate always returns true.
 */
using UnityEngine;

public class TriggerSkeleton : BaseTrigger
{
	override protected void Init ()
	{
		
	}
	
	override protected bool Evaluate (AIBehaviors fsm)
	{
		return true;
	}
}
