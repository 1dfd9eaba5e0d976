using UnityEngine;

public class TutorialsMaskController : MonoBehaviour
{
		public Transform maskHelper;
		
		public float alpha;
		
		/// <summary>
		/// Added each frame, not scaled by time: alpha reaches the 0.5 cap on the first frame.
		/// </summary>
		public float acc = 1.5f;
	
		// Use this for initialization
		void Start ()
		{
				alpha = 0f;
				
				Update ();
		}
		


		public void disappear ()
		{
				// A negative step fades out to 0, where the step stops.
				acc = -1.5f;
		}
		
		// Update is called once per frame
		void Update ()
		{
				alpha += acc;
				
				if (alpha > 0.5f) {
						
						alpha = 0.5f;
						
						acc = 0;
						
				}
				if (alpha < 0f) {
						
						alpha = 0;
						
						acc = 0;
				}
				
				// While the helper is active, its rectangle (corners x1, y1, x2, y2) is cut out of the
				// mask, which is shown at the current alpha.
				if (maskHelper != null && GetComponent<Renderer> () != null && maskHelper.gameObject.activeSelf) {
						Vector3 lowerLeft = maskHelper.localPosition - new Vector3 (maskHelper.localScale.x, maskHelper.localScale.y, 0) / 2f;
						Vector3 upperRight = maskHelper.localPosition + new Vector3 (maskHelper.localScale.x, maskHelper.localScale.y, 0) / 2f;
						GetComponent<Renderer> ().material.SetVector ("_Rect", new Vector4 (lowerLeft.x, lowerLeft.y, upperRight.x, upperRight.y));
						GetComponent<Renderer> ().material.SetFloat ("_Alpha", alpha);
						
				} else {
						
						
						
						// No helper clears the cut-out rect and shows the mask at the current
						// alpha; GetComponent here throws if no Renderer exists.
						GetComponent<Renderer> ().material.SetVector ("_Rect", new Vector4 (0, 0, 0, 0));
						GetComponent<Renderer> ().material.SetFloat ("_Alpha", alpha);
						return;
				}
				
				
		}
}
