// Stand-in for the app store's billing. No store is reached: every purchase answers unpaid. Only a
// test's own call may set paid.
using System;

public static class Store
{
	internal static bool paid;

	/// <summary>Asks to buy the product; true when it is paid.</summary>
	public static bool Buy(string product)
	{
		Console.WriteLine("Store: " + product + (paid ? ": paid" : ": refused, unpaid"));
		return paid;
	}
}
