using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>Base of the battle tests: opens the battle layout in a mode; puts back the statics they change.</summary>
public abstract class BattleTest : GameTest
{
	protected const string BattleLayout = "scene/Battle";
	private readonly bool m_debug = FunctionSwitch.m_isDebug;

	protected BattleTest()
	{
		FunctionSwitch.m_isDebug = false;
	}

	/// <summary>A fresh scene holding the battle in the given mode, after its first frame (Start).</summary>
	protected static GameObject OpenBattle(EN_MODETYPE mode)
	{
		PlayerLoop.Reset();
		GlobalLevelData.Instance.SetModeType(mode);
		GameObject battle = Open(BattleLayout);
		PlayerLoop.RunFrame();
		return battle;
	}

	protected static Transform Hud
	{
		get { return BattleUIManager.Instance.JoyRoot; }
	}

	protected static string TextAt(Transform root, string path)
	{
		return root.Find(path).GetComponent<Text>().text;
	}

	/// <summary>The reports the analytics SDK got since the count given.</summary>
	protected static string ReportsSince(int count)
	{
		return string.Join("|", Analytics.AnalyticsSdk.Reports.Skip(count));
	}

	public override void Dispose()
	{
		base.Dispose();
		GlobalLevelData.Instance.SetModeType(EN_MODETYPE.E_Adventure);
		GlobalLevelData.Instance.levelNum = 1;
		GameStatistics.ResetData();
		GlobalData.CollectActOpen = false;
		FunctionSwitch.m_isDebug = m_debug;
	}
}
