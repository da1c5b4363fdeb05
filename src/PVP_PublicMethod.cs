using System.IO;
using ProtoBuf;
using pvp;
using UnityEngine;

/// <summary>
/// PvP helpers shared by the PvP screens: the division of a score and its sprites, the client info
/// sent with battle requests, and the handling of the battle answers.
/// </summary>
public static class PVP_PublicMethod
{
	/// <summary>Score points a division spans.</summary>
	private const int m_divisionScore = 200;
	/// <summary>Levels a division type has; with 5 types this gives divisions 1 to 15.</summary>
	private const int m_levelsPerType = 3;
	private const int m_maxDivision = 15;

	/// <summary>The division of a score: 1 below 200, one up every 200 points, at most 15.</summary>
	public static int GetDivision(int score)
	{
		return System.Math.Clamp(score / m_divisionScore + 1, 1, m_maxDivision);
	}

	public static Sprite GetDivisionLogo(int division)
	{
		return Resources.Load<Sprite>("pvp/division/logo_" + division);
	}

	/// <summary>The type (1 to 5) a division belongs to.</summary>
	public static Sprite GetDivisionType(int division)
	{
		return Resources.Load<Sprite>("pvp/division/type_" + ((division - 1) / m_levelsPerType + 1));
	}

	/// <summary>The level (1 to 3) of a division within its type.</summary>
	public static Sprite GetDivisionTLv(int division)
	{
		return Resources.Load<Sprite>("pvp/division/lv_" + ((division - 1) % m_levelsPerType + 1));
	}

	/// <summary>This client: the game's version (the last of VERSION_LIST) and the device's id.</summary>
	public static ClientInfo GetClientInfo()
	{
		CsvTable versions = ConfigManager.GetCsvData("VERSION_LIST");
		ClientInfo info = new ClientInfo();
		info.version = versions.get(versions.num() - 1, "VERSION");
		info.device_id = FunctionSwitch.UID;
		return info;
	}

	/// <summary>Reads an enterLevel answer; true when the battle was set up and is being loaded.</summary>
	public static bool EnterLevel(uint cmd, byte[] content)
	{
		if (cmd != CmdCode.enterLevelRes)
		{
			return false;
		}
		EnterLevelRes res = Serializer.Deserialize<EnterLevelRes>(new MemoryStream(content));
		StartBattle(res.attack, res.defend);
		return true;
	}

	/// <summary>Reads a takeRevenge answer; true when the battle was set up and is being loaded.</summary>
	public static bool Revenge(uint cmd, byte[] content)
	{
		if (cmd != CmdCode.takeRevengeRes)
		{
			return false;
		}
		TakeRevengeRes res = Serializer.Deserialize<TakeRevengeRes>(new MemoryStream(content));
		StartBattle(res.attack, res.defend);
		return true;
	}

	/// <summary>Keeps both fighters for the battle, sets the async PvP mode and loads the battle.</summary>
	private static void StartBattle(UserInfo attack, UserInfo defend)
	{
		BaseData.Instance.PvpAttackInfo = attack;
		BaseData.Instance.PvpDefenderInfo = defend;
		BaseData.Instance.AttackerInfo.m_combatPower = attack.power;
		BaseData.Instance.DefenderInfo.m_combatPower = defend.power;
		GlobalLevelData.Instance.SetModeType(EN_MODETYPE.E_PvpAsyn);
		Application.LoadLevel("loading");
	}
}
