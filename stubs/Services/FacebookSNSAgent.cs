// Stand-in for the Facebook plugin: FacebookSNSAgent's events, each raised on the frame after the call that asked for it.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class FacebookSNSAgent
{
	public delegate void OnLoginSucceeded_Delegate();
	public delegate void OnLogoutSucceeded_Delegate();
	public delegate void OnScoresDataArrived_Delegate(List<FacebookScoreInfo> scores);
	public delegate void OnUserProfilePictureArrived_Delegate(string userId, string pictureUrl);

	public static event OnLoginSucceeded_Delegate OnLoginSucceeded;
	public static event OnLogoutSucceeded_Delegate OnLogoutSucceeded;
	public static event OnScoresDataArrived_Delegate OnScoresDataArrived;
	public static event OnUserProfilePictureArrived_Delegate OnUserProfilePictureArrived;

	internal static void RaiseLogin() { Queue(() => OnLoginSucceeded?.Invoke()); }
	internal static void RaiseLogout() { Queue(() => OnLogoutSucceeded?.Invoke()); }
	internal static void RaiseScores(List<FacebookScoreInfo> scores) { Queue(() => OnScoresDataArrived?.Invoke(scores)); }
	internal static void RaisePicture(string userId, string url) { Queue(() => OnUserProfilePictureArrived?.Invoke(userId, url)); }

	static readonly Queue<KeyValuePair<int, Action>> pending = new Queue<KeyValuePair<int, Action>>();
	static Runner runner;

	// A runner destroyed by an app restart is made again, and the old app's answers are dropped.
	static void Queue(Action raise)
	{
		if (runner == null)
		{
			pending.Clear();
			GameObject go = new GameObject("FacebookSNSAgent");
			UnityEngine.Object.DontDestroyOnLoad(go);
			runner = go.AddComponent<Runner>();
		}
		pending.Enqueue(new KeyValuePair<int, Action>(Time.frameCount, raise));
	}

	class Runner : MonoBehaviour
	{
		void Update()
		{
			while (pending.Count > 0 && pending.Peek().Key < Time.frameCount) pending.Dequeue().Value();
		}
	}
}
