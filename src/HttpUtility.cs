using System;
using System.Buffers.Binary;
using System.IO;
using System.Net.Http;
using System.Text;
using ProtoBuf;
using SimpleJSON;

/// <summary>
/// The game's HTTP client to its server. Requests are sent as they are made and the callback runs
/// before the call returns: with the answer, or with a failure (null) when the server cannot be
/// reached or refuses.
/// </summary>
public class HttpUtility
{
	private static readonly HttpUtility m_instance = new HttpUtility();
	private readonly HttpClient m_client = new HttpClient { Timeout = TimeSpan.FromSeconds(5) };

	public static HttpUtility Instance
	{
		get { return m_instance; }
	}

	/// <summary>The server's address: the GAME_SERVER setting, else the server on this machine.</summary>
	public static string ServerUrl
	{
		get
		{
			string url = Environment.GetEnvironmentVariable("GAME_SERVER");
			return string.IsNullOrEmpty(url) ? "http://127.0.0.1:17900/" : url;
		}
	}

	/// <summary>Posts JSON (or gets, when json is null) to a path of the server; the callback gets the JSON answer.</summary>
	public void JsonRequest(string path, string json, Action<JSONNode> callback)
	{
		HttpResponseMessage response;
		byte[] answer = Send(path, json == null ? null : new StringContent(json, Encoding.UTF8, "application/json"), out response);
		callback(answer == null ? null : JSON.Parse(Encoding.UTF8.GetString(answer)));
	}

	/// <summary>
	/// Posts a pvp message to the baseCmd path of the server: its command code (4 bytes, big-endian),
	/// then the message serialized. The callback gets the answer's command code and message bytes,
	/// framed the same way, or 0 and null when the server cannot be reached or refuses.
	/// Requests here wait for their answer, so showLoading has no waiting screen to show; showError
	/// logs a failure as an error rather than a warning.
	/// </summary>
	public void HttpRequest(HttpBaseCmd baseCmd, bool showLoading, bool showError, uint cmd, object req, Action<uint, byte[]> callback)
	{
		var body = new MemoryStream();
		byte[] code = new byte[4];
		BinaryPrimitives.WriteUInt32BigEndian(code, cmd);
		body.Write(code, 0, 4);
		Serializer.NonGeneric.Serialize(body, req);
		HttpResponseMessage response;
		byte[] answer = Send(baseCmd.ToString().ToLower(), new ByteArrayContent(body.ToArray()), out response);
		if (answer == null || answer.Length < 4)
		{
			string message = "Request " + cmd + " failed" + (response == null ? "" : ": " + (int)response.StatusCode);
			if (showError)
			{
				UnityEngine.Debug.LogError(message);
			}
			else
			{
				UnityEngine.Debug.LogWarning(message);
			}
			callback(0, null);
			return;
		}
		byte[] content = new byte[answer.Length - 4];
		Array.Copy(answer, 4, content, 0, content.Length);
		callback(BinaryPrimitives.ReadUInt32BigEndian(answer), content);
	}

	private byte[] Send(string path, HttpContent content, out HttpResponseMessage response)
	{
		response = null;
		try
		{
			var request = new HttpRequestMessage(content == null ? HttpMethod.Get : HttpMethod.Post, ServerUrl + path) { Content = content };
			response = m_client.Send(request);
			if (!response.IsSuccessStatusCode)
			{
				return null;
			}
			return response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
		}
		catch (HttpRequestException e)
		{
			UnityEngine.Debug.LogWarning("Server not reached: " + e.Message);
			return null;
		}
		catch (System.Threading.Tasks.TaskCanceledException e)
		{
			UnityEngine.Debug.LogWarning("Server not reached: " + e.Message);
			return null;
		}
	}
}
