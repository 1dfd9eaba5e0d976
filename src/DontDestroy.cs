/*
 * Keeps its game object alive across scene loads by calling DontDestroyOnLoad in Start.
 */
using UnityEngine;
using System;


[System.Serializable]
public class DontDestroy : MonoBehaviour
{
	public void Main ()
	{
	}

	public void Start ()
	{
		DontDestroyOnLoad(gameObject);
	}
}
