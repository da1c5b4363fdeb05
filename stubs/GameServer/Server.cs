// Stand-in of the game's server, not the server itself: an HttpListener on this machine that
// answers the requests the game's client classes send, computing each answer from the request and
// a small state loaded at start from a JSON file (players.json beside it) and updated from what it
// receives.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;
using ProtoBuf;
using pvp;

namespace GameServer
{
	public class Server
	{
		readonly HttpListener m_listener = new HttpListener();
		readonly Dictionary<string, Func<byte[], (int status, byte[] body)>> m_routes = new Dictionary<string, Func<byte[], (int, byte[])>>();
		Thread m_thread;

		/// <summary>The state: the players, the open activities, the march board, the PvP board's name and the purchase statistics.</summary>
		public readonly JsonObject State;

		public Server(string prefix, string stateFile = null)
		{
			m_listener.Prefixes.Add(prefix);
			State = JsonNode.Parse(File.ReadAllText(stateFile ?? Path.Combine(AppContext.BaseDirectory, "players.json"))).AsObject();
			m_routes["time"] = Time;
			m_routes["march/commit"] = MarchCommit;
			m_routes["cmd"] = Cmd;
			m_routes["pvp/ranks"] = Ranks;
			m_routes["pvp/gungebris"] = GunGebris;
		}

		public void Start()
		{
			m_listener.Start();
			m_thread = new Thread(Serve) { IsBackground = true };
			m_thread.Start();
		}

		public void Stop()
		{
			if (!m_listener.IsListening)
			{
				return;
			}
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

		/// <summary>The players, best score first; a player's place here is their zero-based rank.</summary>
		List<JsonNode> Board()
		{
			return ((JsonArray)State["players"]).OrderByDescending(p => (int)p["score"]).ToList();
		}

		JsonNode Player(int uid)
		{
			return Board().FirstOrDefault(p => (int)p["uid"] == uid);
		}

		UserInfo User(JsonNode p)
		{
			return new UserInfo
			{
				uid = (int)p["uid"], name = (string)p["name"], score = (int)p["score"], rank = Board().IndexOf(p),
				honor = Int(p, "honor"), attack = Int(p, "attack"), defend = Int(p, "defend"), power = Int(p, "power"),
				rob_max = Int(p, "rob_max"), honor_max = Int(p, "honor_max"), point_honor_max = Int(p, "point_honor_max"),
			};
		}

		static int Int(JsonNode p, string key)
		{
			return (int?)p[key] ?? 0;
		}

		static (int, byte[]) Proto(uint cmd, object message)
		{
			var answer = new MemoryStream();
			byte[] code = new byte[4];
			BinaryPrimitives.WriteUInt32BigEndian(code, cmd);
			answer.Write(code, 0, 4);
			Serializer.NonGeneric.Serialize(answer, message);
			return (200, answer.ToArray());
		}

		static readonly (int, byte[]) UnknownPlayer = (403, Encoding.UTF8.GetBytes("unknown player"));
		static readonly (int, byte[]) NoOpponent = (404, Encoding.UTF8.GetBytes("no opponent"));

		/// <summary>The pvp messages: the command code (4 bytes, big-endian), then the protobuf message; answered the same way.</summary>
		(int, byte[]) Cmd(byte[] body)
		{
			uint cmd = BinaryPrimitives.ReadUInt32BigEndian(body);
			var message = new MemoryStream(body, 4, body.Length - 4);
			switch (cmd)
			{
				case CmdCode.getPlayerStateReq:
				{
					JsonNode p = Player(Serializer.Deserialize<GetPlayerStateReq>(message).player.uid);
					return p == null ? UnknownPlayer : Proto(CmdCode.getPlayerStateRes, new GetPlayerStateRes { player = User(p) });
				}
				case CmdCode.enterLevelReq:
				{
					JsonNode attack = Player(Serializer.Deserialize<EnterLevelReq>(message).player.uid);
					if (attack == null)
					{
						return UnknownPlayer;
					}
					// The opponent is the other player whose score is nearest to the attacker's.
					JsonNode defend = Board().Where(p => p != attack).OrderBy(p => Math.Abs((int)p["score"] - (int)attack["score"])).FirstOrDefault();
					return defend == null ? NoOpponent : Proto(CmdCode.enterLevelRes, new EnterLevelRes { attack = User(attack), defend = User(defend) });
				}
				case CmdCode.takeRevengeReq:
				{
					TakeRevengeReq req = Serializer.Deserialize<TakeRevengeReq>(message);
					JsonNode attack = Player(req.attack.uid);
					JsonNode defend = Player(req.defend.uid);
					if (attack == null)
					{
						return UnknownPlayer;
					}
					return defend == null || defend == attack ? NoOpponent : Proto(CmdCode.takeRevengeRes, new TakeRevengeRes { attack = User(attack), defend = User(defend) });
				}
				case CmdCode.rmbSynPackgeReq:
					return Statistics(Serializer.Deserialize<RMBSynPackgeReq>(message));
				default:
					return (400, new byte[0]);
			}
		}

		/// <summary>Keeps a device's spending and its package counts; answers the package with the count kept.</summary>
		(int, byte[]) Statistics(RMBSynPackgeReq req)
		{
			JsonObject all = State["statistics"] as JsonObject ?? new JsonObject();
			State["statistics"] = all;
			string device = req.statistics_info.etatistics_uid ?? string.Empty;
			JsonObject stats = all[device] as JsonObject ?? new JsonObject { ["packges"] = new JsonObject() };
			all[device] = stats;
			stats["total_money"] = req.statistics_info.total_money;
			stats["cur_money"] = req.statistics_info.cur_money;
			JsonObject packges = (JsonObject)stats["packges"];
			string id = req.packge_info.packge_ID.ToString();
			uint count = ((uint?)packges[id] ?? 0) + req.packge_info.packge_num;
			packges[id] = count;
			req.packge_info.packge_num = count;
			return Proto(CmdCode.rmbSynPackgeRes, req.packge_info);
		}

		/// <summary>The PvP board: its name and the players by score, as a JSON string ("null" when there are none).</summary>
		(int, byte[]) Ranks(byte[] body)
		{
			List<JsonNode> board = Board();
			var ranks = new JsonArray();
			for (int i = 0; i < board.Count; i++)
			{
				ranks.Add(new JsonObject { ["name"] = (string)board[i]["name"], ["rank"] = i, ["score"] = (int)board[i]["score"] });
			}
			return Json(new JsonObject
			{
				["ret"] = 0,
				["rank_name"] = (string)State["rank_name"],
				["ranks"] = board.Count == 0 ? "null" : ranks.ToJsonString(),
			});
		}

		/// <summary>The caller's weapon fragments.</summary>
		(int, byte[]) GunGebris(byte[] body)
		{
			JsonNode p = Player((int)Parse(body)["uid"]);
			if (p == null)
			{
				return UnknownPlayer;
			}
			return Json(new JsonObject { ["ret"] = 0, ["debris"] = p["debris"]?.DeepClone() ?? new JsonArray() });
		}
	}
}
