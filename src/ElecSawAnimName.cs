/*
 * Fills every getter it overrides with a clip name, including both melee swings, GetSONE and
 * GetSTWO. Getters left to ObjectAnimName, such as GetNeutral and the camera reload getters, still
 * return an empty string.
 */
using UnityEngine;

public class ElecSawAnimName : ObjectAnimName{
	
	public override string GetEmpty ()
	{
		return "[000225]Take 001";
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
		return "[000239]Fire";
	}
	
	public override string GetReLoad ()
	{
		return "[000269]Reload";
	}
	
	public override string GetReady ()
	{
		return "[000255]Ready";
	}
	
	public override string GetMeleeSwingLeft ()
	{
		return "[000278]MeleeSwingLeft";
	}
	
	public override string GetMeleeSwingRight ()
	{
		return "[000281]MeleeSwingRight";
	}

	public override string GetSONE ()
	{
		return "[000283]s1";
	}

	public override string GetSTWO ()
	{
		return "[000284]s2";
	}
}
