/*
 * Pins a scene object to a screen edge or corner at Start. It takes half the object's width and
 * height, from localScale times 5 or from Size when OnFBX is set, then sets its local position so
 * that half-extent plus the matching Padding sits inside the GUISettings.MyScreen bounds. Corner
 * anchors call one vertical and one horizontal setter; _Center matches no case and leaves the
 * position unchanged.
 */
using UnityEngine;

public class UI_Element : MonoBehaviour 
{
	public _Anchor Anchor;
	
	[System.Serializable]
	public class _Padding
	{
		public int Top;
		public int Right;
		public int Bottom;
		public int Left;
	}
	
	[SerializeField]
	public _Padding Padding;
	
	public bool OnFBX = false;
	
	
	public Vector2 Size;
	
	float TextWidth;
	float TextHeight;
	
	float ScreenW;
	float ScreenH;

	public enum _Anchor
	{
		_Top,
		_Top_Right,
		_Right,
		_Bottom_Right,
		_Bottom,
		_Bottom_Left,
		_Left,
		_Top_Left,
		_Center
	}

	void SetBottom() 
	{
		Vector3 TextPos = transform.localPosition;

		TextPos.y = -ScreenH  / 2 + TextHeight + Padding.Bottom;
		
		transform.localPosition = TextPos;
	}
	
	void SetLeft() 
	{
		Vector3 TextPos = transform.localPosition;
		
		TextPos.x = -ScreenW / 2 + TextWidth + Padding.Left;
		
		transform.localPosition = TextPos;
	}
	
	void SetRight()
	{
		Vector3 TextPos = transform.localPosition;
		
		// At ScreenW 1024, TextWidth 50 and Padding.Right 10, x becomes 512 - 50 - 10 = 452.
		TextPos.x = ScreenW / 2 - TextWidth - Padding.Right;

		transform.localPosition = TextPos;
	}
	
	void SetTop() 
	{
		Vector3 TextPos = transform.localPosition;

		TextPos.y = ScreenH / 2 - TextHeight - Padding.Top;

		transform.localPosition = TextPos;
	}
	
	// Use this for initialization
	void Start () 
	{
		tsIpadAdFix();
		if(!OnFBX)
		{
			// Half extents come from the x and z scales times 10 / 2, so a scale of 2 gives 10.
			TextWidth = transform.localScale.x * 10 / 2;
			TextHeight = transform.localScale.z * 10 / 2;
		}else
		{
			TextWidth = Size.x / 2;
			TextHeight = Size.y / 2;
		}
		ScreenW = GUISettings.MyScreen.x;
		ScreenH = GUISettings.MyScreen.y;

		switch (Anchor)
		{
		case _Anchor._Top:
			SetTop();
			break;
		case _Anchor._Top_Right:
			SetTop();
			SetRight();
			break;
		case _Anchor._Right:
			SetRight();
			break;
		case _Anchor._Bottom_Right:
			SetBottom();
			SetRight();
			break;
		case _Anchor._Bottom:
			SetBottom();
			break;
		case _Anchor._Bottom_Left:
			SetBottom();
			SetLeft();
			break;
		case _Anchor._Left:
			SetLeft();
			break;
		case _Anchor._Top_Left:
			SetTop();
			SetLeft();
			break;
		}
	}
	
	void tsIpadAdFix()
	{

	}
}
