using UnityEngine;

/// <summary>
/// Moves the level's camera, the object this sits on. The menu asks for a move by setting
/// ScalingCamera (zoom to ScalePlane's view: the camera takes the plane's position and rotation) or
/// UscalingCamera (back to the view the zoom left), or by calling CameraChangePosition (between the
/// first view and ElsePivot's). A move takes MoveTime seconds. While MovingCamera is false (pause,
/// level end, door) the camera is left alone and the asked moves wait.
/// </summary>
public class Camera_Move : MonoBehaviour
{
	public Pleyer_Menu Menu;
	public Transform ElsePivot;
	public bool ScalingCamera;
	public bool UscalingCamera;
	public Transform ScalePlane;
	public bool MovingCamera = true;
	public bool hint;
	public bool showhint;
	public bool FirstPos = true;
	const float MoveTime = 1f;
	Vector3 FirstPosition;
	Quaternion FirstRotation;
	// The view the camera stands at when not zoomed: the first one or ElsePivot's.
	Vector3 ViewPosition;
	Quaternion ViewRotation;
	Vector3 FromPosition;
	Quaternion FromRotation;
	Vector3 ToPosition;
	Quaternion ToRotation;
	float MoveTimer;
	bool Moving;

	void Start () {
		FirstPosition = ViewPosition = transform.position;
		FirstRotation = ViewRotation = transform.rotation;
	}

	/// <summary>
	/// Moves to the other view: ElsePivot's when at the first one, else back to the first.
	/// </summary>
	public void CameraChangePosition () {
		FirstPos = !FirstPos;
		if (FirstPos) {
			ViewPosition = FirstPosition;
			ViewRotation = FirstRotation;
		} else {
			ViewPosition = ElsePivot.position;
			ViewRotation = ElsePivot.rotation;
		}
		MoveTo (ViewPosition, ViewRotation);
	}

	void MoveTo (Vector3 position, Quaternion rotation) {
		FromPosition = transform.position;
		FromRotation = transform.rotation;
		ToPosition = position;
		ToRotation = rotation;
		MoveTimer = 0;
		Moving = true;
	}

	/// <summary>
	/// The pause menu stops the camera (its resume button sets MovingCamera again). A zoom shows the
	/// back button instead of the hint button and sets the menu's Scaling; a zoom asked with hint
	/// ends by placing the hint arrow (Menu.ShowHint clears hint and showhint).
	/// </summary>
	void Update () {
		if (Menu.SetPause) {
			MovingCamera = false;
		}
		if (!MovingCamera) {
			return;
		}
		if (ScalingCamera) {
			ScalingCamera = false;
			showhint = hint;
			MoveTo (ScalePlane.position, ScalePlane.rotation);
			Menu.Scaling = true;
			Menu.BackButton.gameObject.SetActive (true);
			Menu.HintButton.SetActive (false);
		}
		if (UscalingCamera) {
			UscalingCamera = false;
			hint = false;
			showhint = false;
			MoveTo (ViewPosition, ViewRotation);
			Menu.Scaling = false;
			Menu.BackButton.gameObject.SetActive (false);
			Menu.HintButton.SetActive (true);
		}
		if (Moving) {
			MoveTimer += Time.deltaTime;
			if (MoveTimer < MoveTime) {
				transform.position = Vector3.Lerp (FromPosition, ToPosition, MoveTimer / MoveTime);
				transform.rotation = Quaternion.Lerp (FromRotation, ToRotation, MoveTimer / MoveTime);
			} else {
				transform.position = ToPosition;
				transform.rotation = ToRotation;
				Moving = false;
				if (showhint) {
					Menu.ShowHint ();
				}
			}
		}
	}
}
