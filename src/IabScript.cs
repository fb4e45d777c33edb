/*
 * Buys coin pack 0, 1 or 2 through OpenIAB; only on success does it add that pack's coins, set iap
 * and post the purchase notification.
 */
using UnityEngine;
using OnePF;

public class IabScript : MonoBehaviour
{
	static readonly int[] PACK_COINS = { 10000, 50000, 150000 };

	public void Purchase(int index)
	{
		if (!OpenIAB.purchaseProduct("pack" + index))
		{
			Debug.Log("Pack " + index + " not paid");
			return;
		}
		DBHandler.instance.AddCoin(PACK_COINS[index]);
		DBHandler.instance.iap = true;
		NotificationCenter.DefaultCenter.PostNotification(this, "OnPurchaseDoneNotifycation");
	}
}
