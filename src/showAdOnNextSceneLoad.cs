/*
 * Attaches no behaviour: its Main and Start methods are empty.
 */
using UnityEngine;
using System;


[Serializable]
public class showAdOnNextSceneLoad : MonoBehaviour
{
	public void Main ()
	{
	}

	public void Start ()
	{
	}
}
