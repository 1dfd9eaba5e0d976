/*
 * Supplies rifle sprint, pistol sprint, fire, reload and ready clip names by overriding
 * ObjectAnimName. GetEmpty, both melee swings, GetSONE and GetSTWO return an empty string, as do
 * unoverridden getters.
 */
using UnityEngine;

public class MOneNineAnimName : ObjectAnimName{
	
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
		return "[000223]Fire";
	}
	
	public override string GetReLoad ()
	{
		return "[000237]Reload";
	}
	
	public override string GetReady ()
	{
		return "[000253]Ready";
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
