using UnityEngine;

[ExecuteInEditMode]
public class UIScaleToFillBiger : MonoBehaviour {
	public Transform anchor;
	// The object's own aspect from its start; its scale is enlarged by 1 on each axis every frame.
	float aspect;
	// Use this for initialization
	void Start () {
		aspect=transform.localScale.x/transform.localScale.y;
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
		Vector3 scale=transform.localScale;
		// Same cover fit as UIScaleToFill, plus 1 on each axis. 2x1 in 10x10 gives 21x11.
		if(w/h>aspect)
		{
			scale.x=w+1;
			scale.y=w/aspect+1;
		}
		else
		{
			scale.x=h*aspect+1;
			scale.y=h+1;
		}
		transform.localScale = scale;
	}
}
