/*
 * Scales this object from the UI camera's pixel size with the axes swapped: Horizontal writes
 * width times relativeSize.x into scale y, and Vertical writes height times relativeSize.y into
 * scale x. BasedOnHeight uses height for both, so height 600 with relativeSize (0.5, 1) gives
 * scale x 600 and y 300. Nothing changes while an animation plays or when the style is None.
 */
using UnityEngine;

[AddComponentMenu("NGUI/UI/UIStretchReverse")]
[ExecuteInEditMode]
public class UIStretchReverse : MonoBehaviour
{
	public enum Style
	{
		None,
		Horizontal,
		Vertical,
		Both,
		BasedOnHeight,
	}

	public Camera uiCamera;
	public Style style = Style.None;
	public Vector2 relativeSize = Vector2.one;

	Animation mAnim;

	Rect mRect;
	Transform mTrans;

	void Awake()
	{
		mAnim = GetComponent<Animation>();
		mRect = new Rect();
		mTrans = transform;
	}

	void Start()
	{
		Update();
	}

	void Update()
	{
		if (mAnim != null && mAnim.isPlaying) return;

		if (style != Style.None)
		{
			if (uiCamera != null) mRect = uiCamera.pixelRect;
			float width = mRect.width;
			float height = mRect.height;

			Vector3 v1 = mTrans.localScale;

			if (style == Style.BasedOnHeight)
			{
				v1.y = relativeSize.x * height;
				v1.x = relativeSize.y * height;
			}
			else
			{
				if (style == Style.Both || style == Style.Horizontal)
				{
					v1.y = relativeSize.x * width ;
				}

				if (style == Style.Both || style == Style.Vertical)
				{
					v1.x = relativeSize.y * height;
				}
			}
			
			if (mTrans.localScale != v1) mTrans.localScale = v1;
		}
	}
}
