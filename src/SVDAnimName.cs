/*
 * Gives a "Take 001" name for GetEmpty and fixed names for rifle sprint, fire, reload and ready;
 * GetPistolSprinting returns a separate "__RifleSprinting" string. Melee, GetSONE and GetSTWO
 * return an empty string.
 */
using UnityEngine;

public class SVDAnimName : ObjectAnimName{
	
	public override string GetEmpty ()
	{
		return "[000224]Take 001";
	}
	
	public override string GetRifleSprinting ()
	{
		return "[000218]RifleSprinting";
	}
	
	public override string GetPistolSprinting ()
	{
		return "[000219]__RifleSprinting";
	}
	
	public override string GetFire ()
	{
		return "[000238]Fire";
	}
	
	public override string GetReLoad ()
	{
		return "[000254]Reload";
	}
	
	public override string GetReady ()
	{
		return "[000268]Ready";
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
