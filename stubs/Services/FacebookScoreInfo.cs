// Stand-in for the Facebook plugin: one leaderboard entry.
public class FacebookScoreInfo
{
	public string userName;
	public int score;
	public string userId;
}
