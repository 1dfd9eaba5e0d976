using UnityEngine;

public class Camera_Move : MonoBehaviour
{
	public bool ScalingCamera;
	public bool UscalingCamera;
	public Transform ScalePlane;
	public bool MovingCamera;
	public bool hint;
	public bool showhint;
	public bool FirstPos;
	public void CameraChangePosition() { }
}
