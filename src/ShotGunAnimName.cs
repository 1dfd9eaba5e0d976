/*
 * Supplies fixed clip names for both sprints, fire, reload, ready and GetNeutral, which it
 * overrides in addition to the usual getters. GetEmpty, both melee swings, GetSONE and GetSTWO
 * return an empty string.
 */
using UnityEngine;

public class ShotGunAnimName : ObjectAnimName{
	
	public override string GetEmpty ()
	{
		return "";
	}
	
	public override string GetRifleSprinting ()
	{
		return "[000218]RifleSprinting";
	}
	
	public override string GetPistolSprinting ()
	{
		return "[000217]PistolSprinting";
	}
	
	public override string GetFire ()
	{
		return "[000234]Fire";	
	}
	
	public override string GetReLoad ()
	{
		return "[000249]Reload";
	}
	
	public override string GetReady ()
	{
		return "[000264]Ready";
	}
	
	public override string GetNeutral ()
	{
		return "[000275]Neutral";
	}
	
	public override string GetMeleeSwingLeft ()
	{
		return "";
	}
	
	public override string GetMeleeSwingRight ()
	{
		return "";
	}
	
	public override string GetSONE ()
	{
		return "";
	}
	
	public override string GetSTWO ()
	{
		return "";
	}
}
