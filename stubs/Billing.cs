// Stand-in for the store's billing plug-in, on the object that Hints sends "buyProduct" to. It answers
// unpaid: nothing comes back. Only a test's own call may set Pays; then it answers "hintsPurchased"
// with the product id on the next frame, as the store's callback comes after the purchase call returns.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Billing : MonoBehaviour
{
	public static bool Pays;
	public static readonly List<string> Asked = new List<string>();

	void buyProduct(string productId)
	{
		Asked.Add(productId);
		if (Pays) StartCoroutine(Answer(productId));
	}

	IEnumerator Answer(string productId)
	{
		yield return null;
		gameObject.SendMessage("hintsPurchased", productId);
	}
}
