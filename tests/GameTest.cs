using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the app afresh, through the example's scenes, with its own PlayerPrefs file.
public abstract class GameTest : IDisposable
{
	static bool registered;
	protected readonly string prefs = Path.GetTempFileName();
	readonly TextWriter console = Console.Out;
	protected readonly StringWriter output = new StringWriter();

	protected GameTest()
	{
		if (!registered)
		{
			Scenes.Register();
			registered = true;
		}
		Console.SetOut(output);
		Start();
	}

	public void Dispose()
	{
		FacebookSNS.Instance().Logout();
		AudioListener.pause = false;
		Console.SetOut(console);
		File.Delete(prefs);
	}

	protected void Start()
	{
		EngineHost.StartApp(prefs);
		Frames(2);
	}

	protected static void Frames(int n)
	{
		EngineHost.RunFrames(n);
	}

	protected static void Do(params string[] commands)
	{
		foreach (string command in commands)
		{
			Assert.True(Program.Run(command.Split(' ')), command);
		}
	}

	protected void Play()
	{
		Do("press Menu PlayGame");
		Frames(70);
		Assert.True(Active("Player"));
	}

	protected static bool Active(string name)
	{
		return GameObject.Find(name) != null;
	}

	protected static string Text(string name)
	{
		return GameObject.Find(name).GetComponent<UILabel>().text;
	}

	protected static GameManager GM
	{
		get { return GameManager.Instance(); }
	}

	protected static PlayerController Player
	{
		get { return PlayerController.Instance(); }
	}

	protected string Printed()
	{
		return output.ToString();
	}
}
