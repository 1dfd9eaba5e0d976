using UnityEngine;

/// <summary>
/// Derives from SZEvent with empty Start and Update.
/// </summary>
public class Tutorials0_ZombieGenerator : SZEvent
{
		// Use this for initialization
		void Start ()
		{
	
		}
	
		// Update is called once per frame
		void Update ()
		{
	
		}
}
