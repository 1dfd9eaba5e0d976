using UnityEngine;
using System;


[Serializable]
public class SM_destroyThisTimed : MonoBehaviour
{
	public float destroyTime = 5;


	public void Main ()
	{
	}

	public void Start ()
	{
		// Destroys its game object destroyTime seconds after Start, 5 by default.
		Destroy(gameObject, destroyTime);
	}

	public void Update ()
	{
	}
}
