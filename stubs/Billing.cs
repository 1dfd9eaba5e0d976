// Stand-in for the store's billing plug-in, on the object that Hints sends "buyProduct" to. It answers
// unpaid: nothing comes back. Only a test's own call may set Pays; then it answers "hintsPurchased"
// with the product id, as the store would after a purchase.
using System.Collections.Generic;
using UnityEngine;

public class Billing : MonoBehaviour
{
	public static bool Pays;
	public static readonly List<string> Asked = new List<string>();

	void buyProduct(string productId)
	{
		Asked.Add(productId);
		if (Pays) gameObject.SendMessage("hintsPurchased", productId);
	}
}
