/*
 * Sizes this bar horizontally to the player's level progress, read through TopBarLogic, and hides
 * the bar when progress is zero or less.
 */
using UnityEngine;

public class TopBarExperienceBar : MonoBehaviour
{
		public TopBarLogic topBarLogic;
		public Transform frame;
	
		public float  rate;
		
		void Start ()
		{
				updateData ();
				// Called directly so the scale is set before the first frame.
				Update();
				
				
				
		}


		
		// Update is called once per frame
		void Update ()
		{
				if (rate <= 0) {
						gameObject.SetActive (false);
				} else {
						// The width is the frame's x scale times rate: a frame of 200 at rate 0.25
						// gives 50.
						transform.localScale = new Vector3 (frame.localScale.x * rate, transform.localScale.y, transform.localScale.z);
				}
				
		}
		
		public void updateData ()
		{ 
				rate = topBarLogic.GetExperienceRate ();
				if (rate <= 0) {
						gameObject.SetActive (false);
				} else {
						gameObject.SetActive (true);
				}
		}

}
