// Stand-in for the Android in-app billing plug-in: the store answers unpaid,
// billing is not supported and every purchase fails.
using UnityEngine;

public static class IABAndroid
{
	public static void init(string key)
	{
		if (IABAndroidManager.billingSupportedEvent != null)
			IABAndroidManager.billingSupportedEvent(false);
	}

	public static void purchaseProduct(string id)
	{
		Debug.Log("Billing: purchase of " + id + " failed");
		if (IABAndroidManager.purchaseFailedEvent != null)
			IABAndroidManager.purchaseFailedEvent(id);
	}

	public static void stopBillingService()
	{
		Debug.Log("Billing: service stopped");
	}
}
