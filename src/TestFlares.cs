/*
 * Pulses the attached lens flare's brightness up and down between min and max at speed units per
 * second.
 */
using UnityEngine;

public class TestFlares : MonoBehaviour {

	public LensFlare lensFlare;

	public float currentSpeed;

	public float max = 0.8f;

	public float min = 0.3f;

	public float speed = 1f;
	// Use this for initialization
	void Start () {

		lensFlare = GetComponent<LensFlare>();

		currentSpeed = this.speed;
	}
	
	// Update is called once per frame
	void Update () {

		// The direction flips only after the brightness crosses a bound, so it can overshoot by up
		// to one frame's step.
		if(lensFlare.brightness > max){

			currentSpeed = -this.speed;
		}
		if(lensFlare.brightness < min){

			currentSpeed = this.speed;
		}

		lensFlare.brightness +=  currentSpeed * Time.deltaTime;
	}
}
