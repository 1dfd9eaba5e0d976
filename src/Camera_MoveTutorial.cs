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

	bool MoveTo(Vector3 position, Quaternion rotation)
	{
		return Step(transform, position, rotation);
	}

	/// <summary>
	/// One frame's step of a camera towards the target; true once it is reached. The prison's camera
	/// moves the same way.
	/// </summary>
	public static bool Step(Transform camera, Vector3 position, Quaternion rotation)
	{
		camera.position = Vector3.Lerp(camera.position, position, Time.deltaTime * 5);
		camera.rotation = Quaternion.Lerp(camera.rotation, rotation, Time.deltaTime * 5);
		if (Vector3.Distance(camera.position, position) > 0.01f || Quaternion.Angle(camera.rotation, rotation) > 0.5f)
			return false;
		camera.position = position;
		camera.rotation = rotation;
		return true;
	}
}
