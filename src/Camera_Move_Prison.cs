using UnityEngine;

/// <summary>
/// The prison's camera. It stands at ScalePivot, facing Tmp's rotation. Pleyer_Menu_Prison sets
/// ScalingCamera with the "Scale" plane tapped: the camera goes to that plane's position and rotation
/// and the menu is told it is zoomed (Scaling, back button on, hint button off). UscalingCamera takes
/// it back to ScalePivot and Tmp's rotation and undoes those. CameraChangePosition() moves it to
/// ElsePivot, where ScalePivot follows. Nothing moves while MovingCamera is off; the flags wait.
/// </summary>
public class Camera_Move_Prison : MonoBehaviour
{
	public Pleyer_Menu_Prison Menu;
	public bool ScalingCamera;
	public bool UscalingCamera;
	public Transform ScalePlane;
	public bool MovingCamera = true;
	public Transform ScalePivot;
	public Transform ElsePivot;
	public GameObject Tmp;

	bool ChangingPosition;

	/// <summary>
	/// The menu has put ElsePivot on the spot of the arrow tapped.
	/// </summary>
	public void CameraChangePosition()
	{
		ScalePivot.position = ElsePivot.position;
		ChangingPosition = true;
	}

	void Update()
	{
		if (!MovingCamera)
			return;
		// The latest request wins: a zoom asked while going back, or a way back asked while
		// zooming, cancels the other move.
		if (ScalingCamera && !Menu.Scaling)
		{
			UscalingCamera = false;
			Menu.Scaling = true;
			Menu.BackButton.gameObject.SetActive(true);
			Menu.HintButton.SetActive(false);
		}
		if (UscalingCamera && Menu.Scaling)
		{
			ScalingCamera = false;
			Menu.Scaling = false;
			Menu.BackButton.gameObject.SetActive(false);
			Menu.HintButton.SetActive(true);
		}
		if (ScalingCamera)
		{
			if (MoveTo(ScalePlane.position, ScalePlane.rotation))
				ScalingCamera = false;
		}
		else if ((UscalingCamera || ChangingPosition) && MoveTo(ScalePivot.position, Tmp.transform.rotation))
		{
			UscalingCamera = false;
			ChangingPosition = false;
		}
	}

	bool MoveTo(Vector3 position, Quaternion rotation)
	{
		return Camera_MoveTutorial.Step(transform, position, rotation);
	}
}
