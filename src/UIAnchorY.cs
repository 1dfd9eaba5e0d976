/*
 * Keeps an object anchored horizontally to the left edge, right edge or centre of a UI camera's
 * pixel rectangle, while its vertical and depth position stay as they are. Each frame, and in edit
 * mode, it builds a screen point from the chosen side plus a fraction of the rectangle size. It
 * then replaces that point's y and z with the object's current screen y and depth, and converts
 * the point back to world space. Nothing moves while an attached animation is playing or when no
 * camera is set.
 */
using UnityEngine;

[ExecuteInEditMode]
public class UIAnchorY : MonoBehaviour
{
	public enum Side
	{
		Left,
		Right,
		Center,
	}

	public Camera uiCamera;
	public Side side = Side.Center;
	public bool halfPixelOffset = true;
	public Vector2 relativeOffset = Vector2.zero;

	Animation mAnim;

	
	bool mNeedsHalfPixelOffset;

	Rect mRect;
	Transform mTrans;

	
	void Awake ()
	{
		mTrans = transform;
		mAnim = GetComponent<Animation>();
		mRect = new Rect();
	}

	
	void Start () { Update(); }

	
	void Update ()
	{
		if (mAnim != null && mAnim.enabled && mAnim.isPlaying) return;

		bool inScene = false;

		if (uiCamera != null)
		{
			inScene = true;
			mRect = uiCamera.pixelRect;
		}
		else return;

		float screenX = (mRect.xMin + mRect.xMax) * 0.5f;
		float screenY = (mRect.yMin + mRect.yMax) * 0.5f;
		Vector3 screenPos = new Vector3(screenX, screenY, 0f);

		if (side != Side.Center)
		{
			if (side == Side.Right)
			{
				screenPos.x = mRect.xMax;
			}
			
			else if (side == Side.Center)
			{
				screenPos.x = screenX;
			}
			
			else
			{
				screenPos.x = mRect.xMin;
			}
			
			
			if (side == Side.Left || side == Side.Center || side == Side.Right)
			{
				screenPos.y = screenY;
			}
			
			else
			{
				screenPos.y = mRect.yMin;
			}
		}

		
		float ww = mRect.width;
		float wh = mRect.height;

		// relativeOffset is a fraction of the camera rectangle: an x of 0.1 on an 800-pixel-wide
		// rectangle moves the point 80 pixels right.
		screenPos.x += relativeOffset.x * ww;
		screenPos.y += relativeOffset.y * wh;
		

		if (inScene)
		{
			if (uiCamera.orthographic)
			{
				
				screenPos.x = Mathf.Round(screenPos.x);
				
				
				if (halfPixelOffset && mNeedsHalfPixelOffset)
				{
					screenPos.x -= 0.5f;
					screenPos.y += 0.5f;
				}
			}

			
			screenPos.y = uiCamera.WorldToScreenPoint(mTrans.position).y;
			screenPos.z = uiCamera.WorldToScreenPoint(mTrans.position).z;
			
			screenPos = uiCamera.ScreenToWorldPoint(screenPos);
		}
		else
		{
			screenPos.x = Mathf.Round(screenPos.x);
			screenPos.y = Mathf.Round(screenPos.y);
			screenPos.y = mTrans.position.y;
			screenPos.z = mTrans.position.z;
		}



		
		if (mTrans.position != screenPos)
		{
			mTrans.position = screenPos;
		}
	}
}
