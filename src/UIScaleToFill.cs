using UnityEngine;

[ExecuteInEditMode]
public class UIScaleToFill : MonoBehaviour {
	public Transform anchor;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		float w=0;
		float h=0;
		if(anchor!=null)
		{
			w=anchor.localScale.x;
			h=anchor.localScale.y;
		}
		else
		{
			return;
		}
		float aspect=transform.localScale.x/transform.localScale.y;
		Vector3 scale=transform.localScale;
		// Cover fit that keeps the aspect ratio. Own 2x1 in anchor 10x10 gives ratios 5 and 10, so
		// the result is 20x10. Without an anchor, the scale is left as it is.
		if(w/transform.localScale.x>h/transform.localScale.y)
		{
			scale.x=w;
			scale.y=w/aspect;
		}
		else
		{
			scale.x=h*aspect;
			scale.y=h;
		}
		transform.localScale = scale;
	}
}
