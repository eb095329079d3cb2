// Stand-in for the Facebook plugin: a local user signs in; answers come through FacebookSNSAgent on the next frame.
using System;
using System.Collections.Generic;

public class FacebookSNS
{
	static FacebookSNS _instance;
	public static FacebookSNS Instance() { return _instance ?? (_instance = new FacebookSNS()); }

	bool signedIn;
	readonly List<FacebookScoreInfo> scores = new List<FacebookScoreInfo>();

	static string User { get { return Environment.UserName; } }

	public void Login()
	{
		Console.WriteLine("FacebookSNS: Login " + User);
		signedIn = true;
		FacebookSNSAgent.RaiseLogin();
	}

	public void Logout()
	{
		Console.WriteLine("FacebookSNS: Logout");
		signedIn = false;
		FacebookSNSAgent.RaiseLogout();
	}

	public void DetectSSOLoginStatus()
	{
		Console.WriteLine("FacebookSNS: DetectSSOLoginStatus " + (signedIn ? User : "signed out"));
		if (signedIn) FacebookSNSAgent.RaiseLogin();
	}

	// Keeps the user's best score.
	public void PostScore(int score)
	{
		Console.WriteLine("FacebookSNS: PostScore " + score);
		FacebookScoreInfo mine = scores.Find(s => s.userId == User);
		if (mine == null) scores.Add(new FacebookScoreInfo { userName = User, score = score, userId = User });
		else mine.score = Math.Max(mine.score, score);
	}

	public void GetScores()
	{
		Console.WriteLine("FacebookSNS: GetScores " + scores.Count);
		FacebookSNSAgent.RaiseScores(scores.ConvertAll(s => new FacebookScoreInfo { userName = s.userName, score = s.score, userId = s.userId }));
	}

	public void GetUserProfilePicture(string userId)
	{
		Console.WriteLine("FacebookSNS: GetUserProfilePicture " + userId);
		FacebookSNSAgent.RaisePicture(userId, "");
	}

	public void ShowLeaderboard(int count, string title) { Console.WriteLine("FacebookSNS: ShowLeaderboard " + count + " " + title); }

	public void PostStoryWithFeedDialog(string to, string name, string caption, string description, string link, string picture, string source)
	{
		Console.WriteLine("FacebookSNS: PostStoryWithFeedDialog " + name + " " + caption + " " + description + " " + link + " " + picture);
	}
}
