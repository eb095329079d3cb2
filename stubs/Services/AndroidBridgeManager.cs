// Stand-in for the Android share bridge: each share call prints one line.
using System;

public class AndroidBridgeManager
{
	static AndroidBridgeManager _instance;
	public static AndroidBridgeManager Instance() { return _instance ?? (_instance = new AndroidBridgeManager()); }

	public void ShareLinkFacebook(string title, string text, string chooser) { Console.WriteLine("AndroidBridgeManager: ShareLinkFacebook " + title + " " + text + " " + chooser); }
	public void ShareLinkTwitter(string title, string text, string chooser) { Console.WriteLine("AndroidBridgeManager: ShareLinkTwitter " + title + " " + text + " " + chooser); }
	public void ShareMail(string subject, string text, string chooser) { Console.WriteLine("AndroidBridgeManager: ShareMail " + subject + " " + text + " " + chooser); }
}
