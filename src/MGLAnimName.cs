/*
 * Returns fixed clip names only for rifle sprint, pistol sprint, fire and reload. GetEmpty,
 * GetReady, both melee swings, GetSONE and GetSTWO return an empty string, matching the base
 * class.
 */
using UnityEngine;

public class MGLAnimName : ObjectAnimName{
	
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
		return "[000247]Fire";
	}
	
	public override string GetReLoad ()
	{
		return "[000262]Reload";
	}
	
	public override string GetReady ()
	{
		return "";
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
