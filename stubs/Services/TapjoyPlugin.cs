// Stand-in for the Tapjoy offers plugin: prints one line.
using System;

public static class TapjoyPlugin
{
	public static void ShowOffers() { Console.WriteLine("TapjoyPlugin: ShowOffers"); }
}
