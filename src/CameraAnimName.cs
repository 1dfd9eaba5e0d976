/*
 * Gives the camera's clip names by overriding ObjectAnimName for the melee swings,
 * GetReloadSingle, the three weapon-specific reloads, switch, land, boom and die. GetEmpty,
 * GetFire, GetReLoad, GetReady and both sprint getters stay with the base, so they return an empty
 * string.
 */
using UnityEngine;

public class CameraAnimName : ObjectAnimName{

	public override string GetMeleeSwingLeft ()
	{
		return "[000210]CameraMeleeSwingLeft";
	}
	
	public override string GetMeleeSwingRight ()
	{
		
		return "[000211]CameraMeleeSwingRight";
	}
	
	public override string GetReloadSingle ()
	{
		return "[000215]CameraReloadSingle";
	}

	public override string GetSwitch ()
	{
		return "[000216]CameraSwitch";
	}

	public override string GetReloadMPFive ()
	{
		return "[000213]CameraReloadMP5";
	}

	public override string GetLand ()
	{
		return "[000209]CameraLand";
	}

	public override string GetReloadPistol ()
	{
		return "[000214]CameraReloadPistol";
	}

	public override string GetReloadAKFourSev ()
	{
		return "[000212]CameraReloadAK47";
	}

	public override string GetBoom ()
	{
		return "[000220]cameraBoomAnimation";
	}

	public override string GetDie ()
	{
		return "[000222]dieAnime2";
	}
}
