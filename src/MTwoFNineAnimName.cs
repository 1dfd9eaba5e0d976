/*
 * Returns fixed clip names for rifle sprint, fire and reload only. GetEmpty, pistol sprint,
 * GetReady, both melee swings, GetSONE and GetSTWO return an empty string, so they behave like the
 * base.
 */
using UnityEngine;

public class MTwoFNineAnimName : ObjectAnimName{
	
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
		return "[000231]Fire";
	}
	
	public override string GetReLoad ()
	{
		return "[000245]Reload";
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
