// Stand-in for the billing plug-in's event manager: plain static delegates, so a test can raise them.
using System;

public static class IABAndroidManager
{
	public static Action<bool> billingSupportedEvent;
	public static Action<string, string> purchaseSignatureVerifiedEvent;
	public static Action<string> purchaseSucceededEvent;
	public static Action<string> purchaseCancelledEvent;
	public static Action<string> purchaseRefundedEvent;
	public static Action<string> purchaseFailedEvent;
	public static Action transactionsRestoredEvent;
	public static Action<string> transactionRestoreFailedEvent;
}
