/*
 * Gives one weapon's clip names through ObjectAnimName overrides: rifle sprint, fire, reload and
 * ready return fixed strings, while GetEmpty, pistol sprint, both melee swings, GetSONE and
 * GetSTWO return an empty string.
 */
using UnityEngine;

public class AKAnimName : ObjectAnimName{
	
	/// <summary>
	/// Same empty result as the base getter.
	/// </summary>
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
		return "[000235]Fire";
	}

	public override string GetReLoad ()
	{
		return "[000251]Reload";
	}

	public override string GetReady ()
	{
		return "[000261]Ready";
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
