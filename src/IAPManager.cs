/*
 * Static wrapper over Android billing. Purchases go through only after the support event, heard
 * while an instance is enabled, sets the flag.
 */
using UnityEngine;


public class IAPManager : MonoBehaviour
{
	static bool isBillingSupported = false;

	void OnEnable()
	{
		IABAndroidManager.billingSupportedEvent += billingSupportedEvent;
	}
	
	
	void OnDisable()
	{
		IABAndroidManager.billingSupportedEvent -= billingSupportedEvent;
	}
	
	public static void start (string id) {
	    IABAndroid.init(id);
	}
	
	void billingSupportedEvent( bool isSupported )
	{
		Debug.Log( "billingSupportedEvent: " + isSupported );

		isBillingSupported = isSupported;
	}
	
	public static void start (string[] products) {
	}
	
	/// <summary>
	/// Logs the analytics event even without billing, and returns whether a request was sent.
	/// </summary>
	public static bool purchaseProduct (string id) {
		
		Google.analytics.logEvent("Store", "Coins", "Buy", id, 1);

		if (isBillingSupported) {
			IABAndroid.purchaseProduct (id);
			return true;
		}
		return false;
	}
	
	public static void stop() {
	    IABAndroid.stopBillingService();
	}
}
