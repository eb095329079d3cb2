// Stand-in for the in-app purchase plugin: a store that never sells; each call prints one line.
using System;

public class SmartIAP
{
	static SmartIAP _instance;
	public static SmartIAP Instance() { return _instance ?? (_instance = new SmartIAP()); }

	public void Purchase(string productId) { Console.WriteLine("SmartIAP: Purchase " + productId); }
	public void RestoreCompletedTransactions() { Console.WriteLine("SmartIAP: RestoreCompletedTransactions"); }

	public string GetItemPrice(string productId)
	{
		Console.WriteLine("SmartIAP: GetItemPrice " + productId);
		return "";
	}
}
