// Stand-in for the store's in-app billing: no payment is taken. A purchase answers unpaid unless a test's
// own call has set NextPaid, which holds for that one purchase only.
using System;

public static class Billing
{
	public static bool NextPaid;

	public static void Purchase(string _productId, Action<string, bool> _done)
	{
		bool paid = NextPaid;
		NextPaid = false;
		_done(_productId, paid);
	}
}
