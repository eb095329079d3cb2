// Stand-in for the AdMob ad plugin: each call prints one line.
using System;

public class AdmobAd
{
	public enum BannerAdType { SmartBanner }
	public enum AdLayout { Bottom }

	static AdmobAd _instance;
	public static AdmobAd Instance() { return _instance ?? (_instance = new AdmobAd()); }

	public void LoadBannerAd(BannerAdType type, AdLayout layout) { Console.WriteLine("AdmobAd: LoadBannerAd " + type + " " + layout); }
	public void HideBannerAd() { Console.WriteLine("AdmobAd: HideBannerAd"); }
	public void LoadInterstitialAd(bool isHidden = false) { Console.WriteLine("AdmobAd: LoadInterstitialAd " + isHidden); }
	public void ShowInterstitialAd() { Console.WriteLine("AdmobAd: ShowInterstitialAd"); }
}
