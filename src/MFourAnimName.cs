/*
 * Overrides ObjectAnimName so GetEmpty returns a "Take 001" name and rifle sprint, fire, reload
 * and ready return fixed strings. Pistol sprint, both melee swings, GetSONE and GetSTWO return an
 * empty string.
 */
using UnityEngine;

public class MFourAnimName : ObjectAnimName{
	
	public override string GetEmpty ()
	{
		return "[000233]Take 001";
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
		return "[000248]Fire";
	}
	
	public override string GetReLoad ()
	{
		return "[000263]Reload";
	}
	
	public override string GetReady ()
	{
		return "[000274]Ready";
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
