/*
 * Gives one weapon's clip names by overriding ObjectAnimName: GetEmpty returns a "Take 001" name
 * and the sprint, fire, reload and ready getters return fixed strings, while melee, GetSONE,
 * GetSTWO and every getter left to the base return an empty string.
 */
using UnityEngine;

public class BoltAnimName : ObjectAnimName{
	
	public override string GetEmpty ()
	{
		return "[000232]Take 001";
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
		return "[000246]Fire";
	}
	
	public override string GetReLoad ()
	{
		return "[000261]Reload";
	}

	public override string GetReady ()
	{
		return "[000266]Ready";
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
