// Stand-in of the game's server, not the server itself: an HttpListener on this machine that
// answers the requests the game's client classes send, computing each answer from the request and
// a small state loaded at start from a JSON file (players.json beside it) and updated from what it
// receives.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;

namespace GameServer
{
	public class Server
	{
		readonly HttpListener m_listener = new HttpListener();
		readonly Dictionary<string, Func<HttpListenerRequest, byte[], (int status, string type, byte[] body)>> m_routes =
			new Dictionary<string, Func<HttpListenerRequest, byte[], (int, string, byte[])>>();
		Thread m_thread;

		public Server(string prefix)
		{
			m_listener.Prefixes.Add(prefix);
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
			(int status, string type, byte[] answer) = (404, "text/plain", new byte[0]);
			Func<HttpListenerRequest, byte[], (int, string, byte[])> route;
			if (m_routes.TryGetValue(ctx.Request.Url.AbsolutePath.Trim('/'), out route))
			{
				lock (m_routes)
				{
					(status, type, answer) = route(ctx.Request, body.ToArray());
				}
			}
			ctx.Response.StatusCode = status;
			ctx.Response.ContentType = type;
			ctx.Response.OutputStream.Write(answer, 0, answer.Length);
			ctx.Response.Close();
		}
	}
}
