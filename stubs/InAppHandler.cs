// Stand-in for the app store's billing: this build reaches no store, so it answers unpaid; nothing
// is bought or restored.
using UnityEngine;

public class InAppHandler : MonoBehaviour
{
	public void purchasItem (string productId)
	{
		Debug.Log("Store: " + productId + " is not bought: unpaid");
	}

	public static void restorePurchase ()
	{
		Debug.Log("Store: nothing to restore: unpaid");
	}
}
