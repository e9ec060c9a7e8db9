// Stand-in for the in-app billing service: every purchase answers unpaid. It logs the refusal and
// credits nothing.
using UnityEngine;

public class PurchaseHandler : MonoBehaviour
{
	/// <summary>
	/// The product asked for last.
	/// </summary>
	public string lastProduct;

	public void Purchase(string productName)
	{
		lastProduct = productName;
		Debug.Log("purchase of " + productName + " refused: not paid");
	}
}
