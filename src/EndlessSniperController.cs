using UnityEngine;

/// <summary>
/// The zombies' environment in the endless game: the target that attracts them, their motion speed
/// (below 1 while time is slowed), the head size rate, the tag of what they attack and where the
/// player stands. Setting the target or the speed calls its handle.
/// </summary>
public class EndlessSniperController : MonoBehaviour, IZombieEnvironment
{
	private ZombieAttractTarget mZombieAttractTarget;
	private float mZombieMotionSpeed = 1f;
	private float mHeadLargenRate = 1f;
	private string mEnemyTag = "Player";

	public System.Action updateZombieTargetHandle { get; set; }

	public System.Action updatezombieMotionSpeedHandle { get; set; }

	public ZombieAttractTarget zombieAttractTarget {
		get { return mZombieAttractTarget; }
		set {
			mZombieAttractTarget = value;
			if (updateZombieTargetHandle != null) {
				updateZombieTargetHandle ();
			}
		}
	}

	public float zombieMotionSpeed {
		get { return mZombieMotionSpeed; }
		set {
			mZombieMotionSpeed = value;
			if (updatezombieMotionSpeedHandle != null) {
				updatezombieMotionSpeedHandle ();
			}
		}
	}

	public float headLargenRate {
		get { return mHeadLargenRate; }
		set { mHeadLargenRate = value; }
	}

	public string enemyTag {
		get { return mEnemyTag; }
		set { mEnemyTag = value; }
	}

	public Vector3 position {
		get { return transform.position; }
		set { transform.position = value; }
	}

	public bool canAtmSound ()
	{
		return GameSetting.GetInstance ().playerConfiguration.isSoundOn;
	}

	public bool canGetBurnSound ()
	{
		return GameSetting.GetInstance ().playerConfiguration.isSoundOn;
	}
}
