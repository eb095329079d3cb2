// Stand-in for the Vungle video ad plugin: a video is always ready; each call prints one line.
using System;

public class VungleAd
{
	static VungleAd _instance;
	public static VungleAd Instance() { return _instance ?? (_instance = new VungleAd()); }

	public bool IsVideoAvailable()
	{
		Console.WriteLine("VungleAd: IsVideoAvailable True");
		return true;
	}

	public void PlayIncentivizedAd(string user, bool showClose) { Console.WriteLine("VungleAd: PlayIncentivizedAd " + user + " " + showClose); }
}
