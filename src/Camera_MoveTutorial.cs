using UnityEngine;

public class Camera_MoveTutorial : MonoBehaviour
{
	public bool ScalingCamera;
	public bool UscalingCamera;
	public GameObject ScalePlane;
	public bool MovingCamera;
}
