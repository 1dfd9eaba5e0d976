using UnityEngine;

[ExecuteInEditMode]
public class UIScaleToFillBiger : MonoBehaviour {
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
		float ws=transform.localScale.x/transform.localScale.y;
		Vector3 kk=transform.localScale;
		// Same cover fit as UIScaleToFill, plus 1 on each axis. 2x1 in 10x10 gives 21x11.
		if(w/transform.localScale.x>h/transform.localScale.y)
		{
			kk.x=w+1;
			kk.y=w/ws+1;
		}
		else
		{
			kk.x=h*ws+1;
			kk.y=h+1;
		}
		transform.localScale = kk;
	}
}
