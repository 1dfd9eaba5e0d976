// Stand-in for the FingerGestures plug-in's event types. Host (Host.cs) builds them as the plug-in's
// recognizers do and sends them as "OnTap", "OnDrag", "OnFingerDown" and "OnFingerUp" messages.
using UnityEngine;

public class FingerGestures
{
	public class Finger
	{
		public int Index;
	}
}

public enum ContinuousGesturePhase { None, Started, Updated, Ended }

public class TapGesture
{
	public GameObject Selection;
	public Vector2 Position;
}

public class DragGesture
{
	public ContinuousGesturePhase Phase;
	public GameObject Selection;
	public GameObject StartSelection;
	public Vector2 Position;
	public FingerGestures.Finger[] Fingers;
}

public class FingerDownEvent
{
	public GameObject Selection;
	public Vector2 Position;
	public FingerGestures.Finger Finger;
}

public class FingerUpEvent
{
	public GameObject Selection;
	public Vector2 Position;
	public FingerGestures.Finger Finger;
}
