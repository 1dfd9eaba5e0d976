/*
 * Settings a zombie reads from its environment: attract target, motion speed, head size rate,
 * enemy tag and position, slots for target and speed update handlers, and checks on whether sounds
 * may play.
 */
using UnityEngine;

public interface IZombieEnvironment
{
    ZombieAttractTarget zombieAttractTarget { get; set; }
    System.Action updateZombieTargetHandle { get; set; }
    System.Action updatezombieMotionSpeedHandle { get; set; }
    float zombieMotionSpeed { get; set; }
    float headLargenRate { get; set; }
    string enemyTag { get; set; }
    Vector3 position { get; set; }
    bool canAtmSound();
    bool canGetBurnSound();
}
