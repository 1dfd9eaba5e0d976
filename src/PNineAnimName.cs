/*
 * Overrides ObjectAnimName so GetEmpty returns a "Take 001" name and rifle sprint, fire, reload
 * and ready return fixed strings. Pistol sprint, both melee swings, GetSONE and GetSTWO return an
 * empty string.
 */
using UnityEngine;

public class PNineAnimName : ObjectAnimName{
	
	public override string GetEmpty ()
	{
		return "[000228]Take 001";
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
		return "[000242]Fire";
	}
	
	public override string GetReLoad ()
	{
		return "[000258]Reload";
	}
	
	public override string GetReady ()
	{
		return "[000272]Ready";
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
