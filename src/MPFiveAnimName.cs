/*
 * Overrides ObjectAnimName with fixed names for rifle sprint, fire, reload and ready. GetEmpty,
 * pistol sprint, both melee swings, GetSONE and GetSTWO return an empty string, the same as the
 * base.
 */
using UnityEngine;

public class MPFiveAnimName : ObjectAnimName{
	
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
		return "";
	}
	
	public override string GetFire ()
	{
		return "[000230]Fire";
	}
	
	public override string GetReLoad ()
	{
		return "[000244]Reload";
	}
	
	public override string GetReady ()
	{
		return "[000260]Ready";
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
