// Stand-in for the Unity engine: WWW, an HTTP GET run in the background through HttpClient (which honours http_proxy).
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine;

public class WWW
{
	static readonly HttpClient client = new HttpClient();
	readonly Task task;
	public string url { get; }
	public string error { get; private set; }
	public byte[] bytes { get; private set; } = new byte[0];

	public WWW(string url)
	{
		this.url = url;
		task = Get();
	}

	async Task Get()
	{
		try
		{
			using HttpResponseMessage r = await client.GetAsync(url);
			bytes = await r.Content.ReadAsByteArrayAsync();
			if (!r.IsSuccessStatusCode) error = (int)r.StatusCode + " " + r.ReasonPhrase;
		}
		catch (Exception e) { error = e.Message; }
	}

	public bool isDone => task.IsCompleted;
	public string text => Encoding.UTF8.GetString(bytes);

	// A PNG gives its size from its header; anything else makes the engine's small 8x8 placeholder.
	public Texture2D texture
	{
		get
		{
			byte[] b = bytes;
			bool png = b.Length >= 24 && b[1] == 'P' && b[2] == 'N' && b[3] == 'G';
			return png ? new Texture2D(Int(b, 16), Int(b, 20)) : new Texture2D(8, 8);
		}
	}
	static int Int(byte[] b, int i) => b[i] << 24 | b[i + 1] << 16 | b[i + 2] << 8 | b[i + 3];
}
