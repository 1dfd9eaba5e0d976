/*
 * Overrides ObjectAnimName with clip names only for rifle sprint and pistol sprint; every other
 * getter here, and those left to the base, return an empty string.
 */
using UnityEngine;

public class UnArmedAnimName : ObjectAnimName{
	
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
		return "";
	}

	public override string GetReLoad ()
	{
		return "";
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
