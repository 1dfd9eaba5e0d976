using UnityEngine;

/// <summary>
/// The tutorial's camera. PMenuTutorial sets ScalingCamera with the "Scale" plane tapped: the camera
/// goes to that plane's position and rotation, keeping where it came from, and the menu is told it
/// is zoomed (Scaling, back button). UscalingCamera takes it back there and undoes both. Nothing
/// moves while MovingCamera is off; the flags wait.
/// </summary>
public class Camera_MoveTutorial : MonoBehaviour
{
	public PMenuTutorial Menu;
	public bool ScalingCamera;
	public bool UscalingCamera;
	public GameObject ScalePlane;
	public bool MovingCamera = true;

	Vector3 FromPosition;
	Quaternion FromRotation;

	void Start()
	{
		FromPosition = transform.position;
		FromRotation = transform.rotation;
	}

	void Update()
	{
		if (!MovingCamera)
			return;
		// The latest request wins: a zoom asked while going back, or a way back asked while
		// zooming, cancels the other move.
		if (ScalingCamera && !Menu.Scaling)
		{
			// Only a camera at rest is where it came from; a zoom asked on the way back keeps the
			// first place.
			if (!UscalingCamera)
			{
				FromPosition = transform.position;
				FromRotation = transform.rotation;
			}
			UscalingCamera = false;
			Menu.Scaling = true;
			Menu.BackButton.gameObject.SetActive(true);
		}
		if (UscalingCamera && Menu.Scaling)
		{
			ScalingCamera = false;
			Menu.Scaling = false;
			Menu.BackButton.gameObject.SetActive(false);
		}
		if (ScalingCamera)
		{
			if (MoveTo(ScalePlane.transform.position, ScalePlane.transform.rotation))
				ScalingCamera = false;
		}
		else if (UscalingCamera && MoveTo(FromPosition, FromRotation))
		{
			UscalingCamera = false;
		}
	}

	/// <summary>
	/// One frame's step towards the target; true once it is reached.
	/// </summary>
	bool MoveTo(Vector3 position, Quaternion rotation)
	{
		transform.position = Vector3.Lerp(transform.position, position, Time.deltaTime * 5);
		transform.rotation = Quaternion.Lerp(transform.rotation, rotation, Time.deltaTime * 5);
		if (Vector3.Distance(transform.position, position) > 0.01f || Quaternion.Angle(transform.rotation, rotation) > 0.5f)
			return false;
		transform.position = position;
		transform.rotation = rotation;
		return true;
	}
}
