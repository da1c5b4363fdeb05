// The start: a console program that plays the engine's part for the game's scripts. It boots the
// game as its first scene would, then reads one command a line, runs one frame after each and
// prints what the engine logs. It holds no game logic and no layout.
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
	static GameServer.Server s_server;

	static int Main()
	{
		// Output is UTF-8 so that text from the game prints unchanged, whatever the console's
		// default code page is.
		Console.OutputEncoding = Encoding.UTF8;
		s_server = new GameServer.Server(HttpUtility.ServerUrl);
		s_server.Start();
		Console.WriteLine("game server stand-in at " + HttpUtility.ServerUrl);
		Boot();
		Console.WriteLine("ready");
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			// Words are split on single spaces with empty entries dropped, so "  open  ui/x "
			// gives ["open", "ui/x"]; an argument can't contain a space.
			string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
			{
				continue;
			}
			// Quit leaves the loop before any frame runs for it.
			if (words[0] == "quit")
			{
				break;
			}
			// A failing command, such as an unparsable enum or number, is printed and the loop
			// goes on; the frame below still runs.
			try
			{
				Run(words);
			}
			catch (Exception e)
			{
				Console.WriteLine("Exception: " + e);
			}
			// Each command is followed by exactly one frame, even a failed or unknown one, so the
			// scripts' per-frame work reacts before the next line is read.
			PlayerLoop.RunFrame();
		}
		// Reached on quit and also when input ends, with 0 returned either way.
		s_server.Stop();
		return 0;
	}

	/// <summary>The first scene's start-up: the save data is loaded.</summary>
	static void Boot()
	{
		// The loads follow the first scene's order, and the log line reads the level and star
		// counts only after all of them.
		SaveManager save = SaveManager.Instance;
		save.LoadModeData();
		save.InitGoldenTimes();
		save.LoadOnlineData();
		save.loadSignInDate();
		save.loadLuckBag();
		save.loadWeaponData();
		save.checkTodayDayOfYear();
		Console.WriteLine("save data loaded: story level " + save.GetMaxLevel() + " unlocked, " + save.GetAllStarCount() + " stars");
	}

	static void Run(string[] words)
	{
		// A missing argument becomes an empty string, which Enum.Parse and int.Parse reject with
		// an exception.
		string arg = words.Length > 1 ? words[1] : string.Empty;
		switch (words[0])
		{
			case "mode":
				// Enum.Parse takes either a name, "mode E_Golden1", or a number, "mode 101".
				GlobalLevelData.Instance.SetModeType((EN_MODETYPE)Enum.Parse(typeof(EN_MODETYPE), arg));
				break;
			case "open":
				Open(arg);
				break;
			case "pvp":
				MainFunc.GotoPvp();
				break;
			case "stop":
				s_server.Stop();
				Console.WriteLine("game server stand-in stopped");
				break;
			case "gift":
				PresentModel.ShowAndCreate((BuyManager.EN_KindType)Enum.Parse(typeof(BuyManager.EN_KindType), arg));
				break;
			case "click":
				Click(arg);
				break;
			case "type":
				// Only the third word is used: "type Name" clears the field, and words after the
				// third are dropped.
				GameObject.Find(arg).GetComponent<InputField>().text = words.Length > 2 ? words[2] : string.Empty;
				break;
			case "send":
				Send(words);
				break;
			case "frames":
				PlayerLoop.RunFrames(int.Parse(arg));
				break;
			case "show":
				foreach (GameObject root in PlayerLoop.Roots())
				{
					Show(root.transform, root.name);
				}
				break;
			default:
				Console.WriteLine("unknown command: " + words[0]);
				break;
		}
	}

	/// <summary>Puts a layout into the scene under its own name, as a scene would hold it.</summary>
	static GameObject Open(string path)
	{
		GameObject template = Resources.Load(path) as GameObject;
		if (template == null)
		{
			Console.WriteLine("no layout " + path);
			return null;
		}
		GameObject go = UnityEngine.Object.Instantiate(template);
		// Instantiate appends "(Clone)" to the name; restoring the template's name keeps
		// GameObject.Find paths working for click and type.
		go.name = template.name;
		return go;
	}

	static void Click(string path)
	{
		GameObject go = GameObject.Find(path);
		Button button = go == null ? null : go.GetComponent<Button>();
		// GameObject.Find misses inactive objects, so a hidden button and a disabled one both
		// report and do nothing.
		if (button == null || !button.isActiveAndEnabled)
		{
			Console.WriteLine("no active button at " + path);
			return;
		}
		button.onClick.Invoke();
	}

	static void Send(string[] words)
	{
		var args = new List<int>();
		// Integers come from the third word on: "send SETSCORE 5 7" sends two.
		for (int i = 2; i < words.Length; i++)
		{
			args.Add(int.Parse(words[i]));
		}
		switch (args.Count)
		{
			case 0:
				vp_GlobalEvent.Send(words[1]);
				break;
			case 1:
				vp_GlobalEvent<int>.Send(words[1], args[0]);
				break;
			case 2:
				vp_GlobalEvent<int, int>.Send(words[1], args[0], args[1]);
				break;
			// Three or more integers use the three-argument event, and any after the third are
			// dropped.
			default:
				vp_GlobalEvent<int, int, int>.Send(words[1], args[0], args[1], args[2]);
				break;
		}
	}

	static void Show(Transform t, string path)
	{
		// An inactive object is skipped with its whole subtree.
		if (!t.gameObject.activeInHierarchy)
		{
			return;
		}
		var line = new StringBuilder(path);
		Text text = t.GetComponent<Text>();
		if (text != null)
		{
			line.Append("  text=\"").Append(text.text.Replace("\n", "\\n")).Append('"');
		}
		Image image = t.GetComponent<Image>();
		if (image != null && image.sprite != null)
		{
			line.Append("  sprite=").Append(image.sprite.name);
		}
		// A locked HUD control lists here, e.g. "disabled=FireButtonPress" after
		// SetButtonStatus(false).
		foreach (MonoBehaviour script in t.gameObject.GetComponents<MonoBehaviour>())
		{
			if (!script.enabled)
			{
				line.Append("  disabled=").Append(script.GetType().Name);
			}
		}
		Console.WriteLine(line);
		foreach (Transform child in t)
		{
			// Paths join names with '/', the form click and type pass to GameObject.Find.
			Show(child, path + "/" + child.name);
		}
	}
}
