/*
 * Ramps a strength value up and down while the zombie environment reports slowed motion. The
 * environment is SnipUIManager's playerPropsManager when that component exists, otherwise
 * EndlessSniperUIManager's controller. Update leaves Static when zombieMotionSpeed drops below 1
 * and climbs to maxAlpha. It then falls, bouncing back up from minAlpha while the slowdown lasts,
 * or settling at 0 in Static once it ends.
 */
using UnityEngine;


public class TimeFreezeFXController : MonoBehaviour
{
	private enum State
	{
		Static,
		Increase,
		Decrease

	}

	public IZombieEnvironment iZombieEnvironment;
	
	private State state;
	
	public float maxAlpha = 2f;
	public float minAlpha = 0.5f;

	/// <summary>
	/// The effect's strength, ramped up and down by the states below.
	/// </summary>
	private float mAlpha;
	private float alpha {
		set{
			mAlpha = value;
		}
		get{
			return mAlpha;
		}
	}

	public float speed = 5f;
	
	// Use this for initialization
	void Start ()
	{

		if (GetComponent<SnipUIManager> () != null) {
			iZombieEnvironment = GetComponent<SnipUIManager> ().playerPropsManager;
		} else {
			iZombieEnvironment = GetComponent<EndlessSniperUIManager> ().endlessSniperController;
		}
		
		alpha = 0f;

		state = State.Static;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (state == State.Static) {
			if (iZombieEnvironment.zombieMotionSpeed < 1f) {
				state = State.Increase;
			}
		}
		
		if (state == State.Increase) {
			// At speed 5 and 60 fps, each frame adds about 0.083, so climbing from 0 to maxAlpha 2
			// takes about 0.4 s.
			alpha += speed * Time.deltaTime;
			if (alpha > maxAlpha) {
				alpha = maxAlpha;
				state = State.Decrease;
			}
		}
		
		if (state == State.Decrease) {
			alpha -= speed * Time.deltaTime;
			if (alpha < minAlpha && iZombieEnvironment.zombieMotionSpeed < 1f) {

				alpha = minAlpha;
				
				state = State.Increase;
				
			} else if (alpha < 0f) {
				alpha = 0f;
				
				state = State.Static;
				
			}
			
		}


	}
}
