/*
 * Base class for the xunit game tests. Its constructor registers the scenes once per process,
 * captures console output, and launches the app on a fresh temporary PlayerPrefs file. Dispose
 * puts back the static state that outlives a test. A loopback HTTP server, set as http_proxy,
 * answers the game's web downloads. Tests drive the game through text commands run by Program.Run
 * and through frames stepped by EngineHost. Parallel runs are turned off because all of this state
 * is process-wide.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the app afresh, through the example's scenes, with its own PlayerPrefs file.
public abstract class GameTest : IDisposable
{
	static bool registered;
	/// <summary>
	/// A static initialiser runs before the first constructor, so the proxy variable is set before
	/// any test launches the app.
	/// </summary>
	static readonly TcpListener web = Serve();
	protected static bool webFails;

	// The web the game asks for, on this machine: http_proxy points the game's requests here.
	static TcpListener Serve()
	{
		// Port 0 lets the system pick a free port, and LocalEndpoint then reports the port it
		// chose.
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		Environment.SetEnvironmentVariable("http_proxy", "http://" + listener.LocalEndpoint);
		Task.Run(async () =>
		{
			while (true)
			{
				using TcpClient client = await listener.AcceptTcpClientAsync();
				NetworkStream stream = client.GetStream();
				StreamReader reader = new StreamReader(stream);
				string request = reader.ReadLine();
				// Header lines are skipped up to the blank line that ends them. A null at the end
				// of the stream also ends the loop.
				while (!string.IsNullOrEmpty(reader.ReadLine())) { }
				// A request for a .txt file gets the promotion link. Any other request gets the
				// word "image", which the WWW stub, finding no PNG header, turns into its 8x8
				// placeholder texture.
				byte[] body = Encoding.UTF8.GetBytes(request.Contains(".txt") ? "http://promo.example/" : "image");
				// webFails is read on each request, so a test can switch it before relaunching. A
				// 404 reply still sends the body.
				stream.Write(Encoding.ASCII.GetBytes((webFails ? "HTTP/1.1 404 Not Found" : "HTTP/1.1 200 OK") + "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n"));
				stream.Write(body);
			}
		});
		return listener;
	}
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
		webFails = false;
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
			// Each command must return true, and the command text becomes the failure message.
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

	protected static void FramesUntil(Func<bool> done)
	{
		// The wait is capped at 20 seconds of wall-clock time and ends quietly, so the caller's
		// own assert reports a timeout. The sleep gives background downloads time to finish.
		DateTime end = DateTime.Now.AddSeconds(20);
		while (!done() && DateTime.Now < end)
		{
			Frames(1);
			System.Threading.Thread.Sleep(10);
		}
	}

	protected string Printed()
	{
		return output.ToString();
	}
}
