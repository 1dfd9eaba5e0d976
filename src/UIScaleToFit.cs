/*
 * Each frame resizes this object to fit inside the anchor's scale while keeping its own aspect
 * ratio: own 2x1 in anchor 10x10 gives ratios 5 and 10, so the result is 10x5. Without an anchor
 * nothing changes.
 */
using UnityEngine;

[ExecuteInEditMode]
public class UIScaleToFit : MonoBehaviour {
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
		if(w/transform.localScale.x>h/transform.localScale.y)
		{
			scale.x=h*aspect;
			scale.y=h;
		}
		else
		{
			scale.x=w;
			scale.y=w/aspect;
		}
		transform.localScale = scale;
	}
}
