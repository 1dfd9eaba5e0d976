using UnityEngine;

public class Camera_Move_Prison : MonoBehaviour
{
	public bool ScalingCamera;
	public bool UscalingCamera;
	public Transform ScalePlane;
	public bool MovingCamera;
	public Transform ScalePivot;
	public Transform ElsePivot;
	public GameObject Tmp;
	public void CameraChangePosition() { }
}
