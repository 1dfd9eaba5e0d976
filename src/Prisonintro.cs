/*
 * Hides the prison intro panel by moving its own object 5000 units down, keeping x and z.
 */
using UnityEngine;
using System;


[Serializable]
public class Prisonintro : MonoBehaviour
{
	public void exitPrisonIntro ()
	{
		gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, - 5000f, gameObject.transform.localPosition.z);
	}

	public void Main ()
	{
	}
}
