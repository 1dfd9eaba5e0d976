/*
 * Base for the animation-name classes: every getter is virtual and returns an empty string, so a
 * subclass overrides only the clips it has and any getter it leaves alone yields an empty string
 * through this class.
 */
using UnityEngine;

public class ObjectAnimName {

	public virtual string GetEmpty()
	{
		return "";
	}

	public virtual string GetRifleSprinting()
	{
		return "";
	}

	public virtual string GetPistolSprinting()
	{
		return "";
	}

	public virtual string GetFire()
	{
		return "";
	}

	public virtual string GetReLoad()
	{
		return "";
	}

	public virtual string GetReady()
	{
		return "";
	}

	public virtual string GetMeleeSwingLeft()
	{
		return "";
	}

	public virtual string GetMeleeSwingRight()
	{
		return "";
	}

	public virtual string GetSONE()
	{
		return "";
	}

	public virtual string GetSTWO()
	{
		return "";
	}

	public virtual string GetNeutral()
	{
		return "";
	}
	
	/// <summary>
	/// GetReloadSingle through GetDie are the getters CameraAnimName overrides; the weapon classes
	/// leave them here.
	/// </summary>
	public virtual string GetReloadSingle()
	{
		return "";
	}

	public virtual string GetSwitch()
	{
		return "";
	}

	public virtual string GetReloadMPFive()
	{
		return "";
	}

	public virtual string GetLand()
	{
		return "";
	}

	public virtual string GetReloadPistol()
	{
		return "";
	}

	public virtual string GetReloadAKFourSev()
	{
		return "";
	}

	public virtual string GetBoom()
	{
		return "";
	}

	public virtual string GetDie()
	{
		return "";
	}
}
