using UnityEngine;

/// <summary>
/// Button target that returns to the previous level.
/// </summary>
public class ToolsLogic : MonoBehaviour
{
		public void OnBack ()
		{
				LevelController.GetInstance ().backLastLevel ();
		}

		// Use this for initialization
		void Start ()
		{
				
		}
	
		// Update is called once per frame
		void Update ()
		{
	
		}
}
