// Stand-in for the store's in-app billing: no payment is taken. A purchase answers unpaid unless a test's
// own call has set NextPaid, which holds for that one purchase only. Each purchase asked for is noted
// with its answer.
using System;
using System.Collections.Generic;

public static class Billing
{
	public static bool NextPaid;
	public static readonly List<string> Purchases = new List<string>();

	public static void Purchase(string _productId, Action<string, bool> _done)
	{
		bool paid = NextPaid;
		NextPaid = false;
		Purchases.Add(_productId + (paid ? " paid" : " unpaid"));
		_done(_productId, paid);
	}
}
