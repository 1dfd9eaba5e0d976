/*
 * Spawns a copy of g1 every half second as a child at this object's origin with a random rotation,
 * counting the copies, for as long as the coroutine runs.
 */
using UnityEngine;
using System.Collections;

public class TestCollider : MonoBehaviour {

	public GameObject g1;

	public int count;

	IEnumerator generateG1() {
		// Loops without end and stops only when the coroutine ends with its object.
		while (true) {
			GameObject copy = Instantiate(g1) as GameObject;

			copy.transform.parent = this.gameObject.transform;

			copy.transform.localPosition = Vector3.zero;

			copy.transform.localRotation = Random.rotation;

			count++;


			yield return new WaitForSeconds(0.5f);
		}

	}

	// Use this for initialization
	void Start () {
	
		StartCoroutine(generateG1());
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
