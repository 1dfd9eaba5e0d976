using UnityEngine;

public class EndlessSniperController : MonoBehaviour, IZombieEnvironment
{
	public ZombieAttractTarget zombieAttractTarget { get; set; }
	public System.Action updateZombieTargetHandle { get; set; }
	public System.Action updatezombieMotionSpeedHandle { get; set; }
	public float zombieMotionSpeed { get; set; }
	public float headLargenRate { get; set; }
	public string enemyTag { get; set; }
	public Vector3 position { get; set; }
	public bool canAtmSound() { return false; }
	public bool canGetBurnSound() { return false; }
}
