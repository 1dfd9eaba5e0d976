/*
 * Highlights the UI a tutorial step points at and passes mask and trigger input to the current
 * step. After delayInit seconds, Init moves each object found at uiPaths, with all its
 * descendants, to the "Tutorials" layer, recording original layers in infoList. It then looks up
 * the trigger object at triggerPath. Input is forwarded by SendMessage to eventObject, which step
 * scripts set in their Start. ShowMMAndWord and ShowMaskDisappear give steps their guide text and
 * mask fade.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TutorialsUIController : MonoBehaviour
{
		public void OnMaskRelease ()
		{
				
				
				
				// eventObject has to be set; DontRequireReceiver only tolerates a missing method
				// on it.
				eventObject.SendMessage ("OnMaskRelease", SendMessageOptions.DontRequireReceiver);
				
				
		}
		
		public void OnTriggerClick ()
		{
				
				eventObject.SendMessage ("OnTriggerClick",SendMessageOptions.DontRequireReceiver);
				
		}

		//要修改的UI路径
		public string[] uiPaths;
	
		public string triggerPath;
	
	    public bool disableOriginalMessage;
	
		public float delayShowTime ;
	
		public GameObject[] delayShowObjects;
		
		public GameObject mmModeObject;
		
		public bool debug = false;
		
		public GameObject triggerObject;
		
		public GameObject eventObject;
		
		public TutorialsMaskController mask;

		private List<UIInfo> infoList = new List<UIInfo> ();
		
		public float delayInit = 0f;
		
		private int originalLayer;
	
		/// <summary>
		/// Depth-first: each object is recorded and relayered before its children.
		/// </summary>
		private void changeLayerRecursively (GameObject g, int layer)
		{
				// Each visited object is recorded with its original layer before the layer changes.
				infoList.Add (new UIInfo (g));
				
				g.layer = layer;
				foreach (Transform child in g.transform) {
						changeLayerRecursively (child.gameObject, layer);
				}
				
		}
	
		private class UIInfo
		{
				public GameObject g;
				public int originalLayer;

				public UIInfo (GameObject g)
				{
						this.g = g;
						originalLayer = g.layer;
				}
		}
		
		IEnumerator Init ()
		{
				yield return new WaitForSeconds (delayInit);

				string[] paths = uiPaths;
				
				
				for (int i = 0; i < paths.Length; i++) {
						
						string path = paths [i];


						if (path != null && path.Length > 0) {
								
								GameObject ui = GameObject.Find (path);
								
								// A missing path is logged and skipped, so the remaining paths are
								// still processed.
								if (ui != null) {
										changeLayerRecursively (ui, LayerMask.NameToLayer ("Tutorials"));
										Vector3 v = ui.transform.localScale;
										ui.transform.localScale = v * 0.9999f;
					
										Debug.Log ("path:" + path);
								} else {
										Debug.LogError ("Cannot find gameobject:" + path);
								}
						}
						
				}
				
				// Replaces any trigger object assigned in the Inspector with the one found at
				// triggerPath, or with null when nothing is found.
				triggerObject = GameObject.Find (triggerPath);
				
			
				
				if (triggerObject != null) {
						Vector3 v2 = triggerObject.transform.localScale;
						triggerObject.transform.localScale = v2 * 0.99999f;
				}
				
		}
		
		public void ShowMMAndWord (string word)
		{
				
				// Activates the guide panel if it is hidden and writes the word into the first
				// UILabel in its children.
				if (!mmModeObject.activeSelf) {
						mmModeObject.SetActive (true);
				}
				mmModeObject.GetComponentInChildren<UILabel> ().text = word;
				
		}
		
		public void ShowMaskDisappear ()
		{
				mask.disappear ();
		}

		public IEnumerator delayShow ()
		{
				yield return new WaitForSeconds (delayShowTime);
				foreach (GameObject g in delayShowObjects) {
						g.SetActive (true);
				}
				//this is important!!!
				if (triggerObject != null) {
						// Subtracts the one-unit offset that Start adds to an Inspector-assigned
						// trigger. When Init finds the same object, it ends where it began.
						triggerObject.transform.localPosition -= Vector3.one;
				}
				
				
				
				
				
		}

		// Use this for initialization
		void Start ()
		{
				
				
				if (triggerObject != null) {
						triggerObject.transform.localPosition += Vector3.one;
				}
				
				StartCoroutine (Init ());
				if (delayShowObjects != null && delayShowObjects.Length > 0) {
						StartCoroutine (delayShow ());
			
				}
		}
		
		
	
		// Update is called once per frame
		void Update ()
		{
				// Setting debug in the Inspector fades the mask once and then clears the flag.
				if (debug) {
						ShowMaskDisappear ();
						debug = false;
				}
		}
}
