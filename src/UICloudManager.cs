/*
 * Spawns copies of a cloud template under this object for as long as the coroutine runs: the first
 * after a random 0–2 s wait, then one every 6–12 s, each at the template's local position and
 * scale. Setting debugGenerate spawns one extra cloud on the next frame.
 */
using UnityEngine;
using System.Collections;

public class UICloudManager : MonoBehaviour {
	
	public GameObject originalCloud;
	
	public bool debugGenerate=false;
	// Use this for initialization
	void Start () {
		StartCoroutine(startGenerate());
	}
	
	IEnumerator startGenerate()
	{
		yield return new WaitForSeconds(Random.Range(0f,2f));
		while(true)
		{
			generateCloud();
			
			yield return new WaitForSeconds(Random.Range(6f,12f));
		}
	}
	
	void generateCloud()
	{
		GameObject cloud = Instantiate(originalCloud) as GameObject;
		cloud.transform.parent = transform;
		cloud.transform.localPosition = originalCloud.transform.localPosition;
		cloud.transform.localScale = originalCloud.transform.localScale;
	}
	
	// Update is called once per frame
	void Update () {
		if(debugGenerate)
		{
			generateCloud();
			debugGenerate=false;
		}
		
	}
}
