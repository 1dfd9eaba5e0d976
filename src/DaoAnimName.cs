/*
 * Overrides ObjectAnimName so every getter from GetEmpty through GetMeleeSwingRight returns a
 * fixed clip name, including both melee swings. GetSONE, GetSTWO and the getters left to the base
 * return an empty string.
 */
using UnityEngine;

public class DaoAnimName : ObjectAnimName{
	
	public override string GetEmpty ()
	{
		return "[000236]Take 001";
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
		return "[000277]Fire";
	}
	
	public override string GetReLoad ()
	{
		return "[000267]Reload";
	}
	
	public override string GetReady ()
	{
		return "[000252]Ready";
	}

	public override string GetMeleeSwingLeft ()
	{
		return "[000280]MeleeSwingLeft";
	}
	
	public override string GetMeleeSwingRight ()
	{
		return "[000282]MeleeSwingRight";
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
