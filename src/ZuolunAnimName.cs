/*
 * Gives a "Take 001" name for GetEmpty and fixed names for both sprints, fire, reload and ready
 * through ObjectAnimName overrides. Both melee swings, GetSONE, GetSTWO and the remaining base
 * getters return an empty string.
 */
using UnityEngine;

public class ZuolunAnimName : ObjectAnimName{
	
	public override string GetEmpty ()
	{
		return "[000226]Take 001";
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
		return "[000240]Fire";
	}
	
	public override string GetReLoad ()
	{
		return "[000256]Reload";
	}
	
	public override string GetReady ()
	{
		return "[000270]Ready";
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
