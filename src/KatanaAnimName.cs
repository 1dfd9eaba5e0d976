/*
 * Supplies sprint, fire, reload, ready and both melee swing clip names through ObjectAnimName
 * overrides. GetEmpty, GetSONE and GetSTWO return an empty string, as do the getters it leaves to
 * the base.
 */
using UnityEngine;

public class KatanaAnimName : ObjectAnimName{
	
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
		return "[000257]Fire";
	}
	
	public override string GetReLoad ()
	{
		return "[000241]Reload";
	}
	
	public override string GetReady ()
	{
		return "[000227]Ready";
	}
	
	public override string GetMeleeSwingLeft ()
	{
		return "[000271]MeleeSwingLeft";
	}
	
	public override string GetMeleeSwingRight ()
	{
		return "[000279]MeleeSwingRight";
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
