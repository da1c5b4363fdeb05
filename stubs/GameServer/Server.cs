// Stand-in of the game's server, not the server itself: an HttpListener on this machine that
// answers the requests the game's client classes send, computing each answer from the request and
// a small state loaded at start from a JSON file (players.json beside it) and updated from what it
// receives.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;

namespace GameServer
{
	public class Server
	{
		readonly HttpListener m_listener = new HttpListener();
		readonly Dictionary<string, Func<byte[], (int status, byte[] body)>> m_routes = new Dictionary<string, Func<byte[], (int, byte[])>>();
		Thread m_thread;

		/// <summary>The state: the players, the open activities, and the march board.</summary>
		public readonly JsonObject State;

		public Server(string prefix, string stateFile = null)
		{
			m_listener.Prefixes.Add(prefix);
			State = JsonNode.Parse(File.ReadAllText(stateFile ?? Path.Combine(AppContext.BaseDirectory, "players.json"))).AsObject();
			m_routes["time"] = Time;
			m_routes["march/commit"] = MarchCommit;
		}

		public void Start()
		{
			m_listener.Start();
			m_thread = new Thread(Serve) { IsBackground = true };
			m_thread.Start();
		}

		public void Stop()
		{
			m_listener.Stop();
			m_listener.Close();
		}

		void Serve()
		{
			while (m_listener.IsListening)
			{
				HttpListenerContext ctx;
				try
				{
					ctx = m_listener.GetContext();
				}
				catch (Exception)
				{
					return;
				}
				Answer(ctx);
			}
		}

		void Answer(HttpListenerContext ctx)
		{
			var body = new MemoryStream();
			ctx.Request.InputStream.CopyTo(body);
			(int status, byte[] answer) = (404, new byte[0]);
			Func<byte[], (int, byte[])> route;
			if (m_routes.TryGetValue(ctx.Request.Url.AbsolutePath.Trim('/'), out route))
			{
				lock (State)
				{
					(status, answer) = route(body.ToArray());
				}
			}
			ctx.Response.StatusCode = status;
			ctx.Response.OutputStream.Write(answer, 0, answer.Length);
			ctx.Response.Close();
		}

		static (int, byte[]) Json(JsonNode node)
		{
			return (200, Encoding.UTF8.GetBytes(node.ToJsonString()));
		}

		static JsonObject Parse(byte[] body)
		{
			return JsonNode.Parse(Encoding.UTF8.GetString(body)).AsObject();
		}

		/// <summary>The server's clock and the activities open now.</summary>
		(int, byte[]) Time(byte[] body)
		{
			return Json(new JsonObject
			{
				["time"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
				["actives"] = State["actives"].DeepClone(),
			});
		}

		/// <summary>Keeps a player's best endless run on the march board and answers its place there.</summary>
		(int, byte[]) MarchCommit(byte[] body)
		{
			JsonObject run = Parse(body);
			JsonArray board = State["march"] as JsonArray ?? new JsonArray();
			State["march"] = board;
			JsonNode old = null;
			foreach (JsonNode entry in board)
			{
				if ((int)entry["uid"] == (int)run["uid"])
				{
					old = entry;
				}
			}
			if (old == null || (int)old["score"] < (int)run["score"])
			{
				board.Remove(old);
				board.Add(run);
			}
			int rank = 0;
			foreach (JsonNode entry in board)
			{
				if ((int)entry["score"] > (int)run["score"])
				{
					rank++;
				}
			}
			return Json(new JsonObject { ["rank"] = rank });
		}
	}
}
