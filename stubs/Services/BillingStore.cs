// Stand-in for the app store's billing service. It answers unpaid: a purchase does not go through and
// nothing counts as bought. Only a test's own call to SetPaidForTest makes it answer paid.
using System;

public static class BillingStore
{
	static bool paid;

	public static void SetPaidForTest (bool value)
	{
		paid = value;
	}

	public static bool Purchase (string productId)
	{
		Console.WriteLine ("[Billing] purchase " + productId + (paid ? ": paid" : ": not paid"));
		return paid;
	}

	public static bool WasPurchased (string productId)
	{
		Console.WriteLine ("[Billing] restore " + productId + (paid ? ": bought" : ": not bought"));
		return paid;
	}
}
