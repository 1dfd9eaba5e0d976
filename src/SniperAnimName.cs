/*
 * Supplies fixed names for rifle sprint, fire, reload, ready and GetNeutral. GetPistolSprinting
 * returns the same string as SVDAnimName, and GetNeutral the same as ShotGunAnimName; GetEmpty,
 * melee, GetSONE and GetSTWO return an empty string.
 */
using UnityEngine;

public class SniperAnimName : ObjectAnimName{
	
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
		return "[000219]__RifleSprinting";
	}
	
	public override string GetFire ()
	{
		return "[000250]Fire";
	}
	
	public override string GetReLoad ()
	{
		return "[000265]Reload";
	}
	
	public override string GetReady ()
	{
		return "[000276]Ready";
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
