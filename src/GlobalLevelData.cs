using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// What the current battle is: its mode, level and endless progress, and the scene to go to next.
/// </summary>
public class GlobalLevelData
{
	private static GlobalLevelData m_instance = new GlobalLevelData();

	public static GlobalLevelData Instance
	{
		get { return m_instance; }
	}

	public EN_MODETYPE CurModeType = EN_MODETYPE.E_Adventure;
	public int levelNum = 1;
	public ObscuredInt nextLevelNum = 2;
	public string m_nextScene;
	/// <summary>The endless wave the battle started from.</summary>
	public ObscuredInt START_LEVEL = 0;
	/// <summary>Endless waves cleared in this battle.</summary>
	public ObscuredInt m_scrollLevelCount = 0;
	/// <summary>Endless score of this battle.</summary>
	public int m_endlessScore;

	public void SetModeType(EN_MODETYPE type)
	{
		CurModeType = type;
	}

	/// <summary>The level table's id of a story level.</summary>
	public static string GetAdventrureLevelId(int levelNum)
	{
		return levelNum.ToString();
	}

	public string GetCurrentSelectLevelName()
	{
		return IsStory() ? GetAdventrureLevelId(levelNum) : CurModeType + "_" + levelNum;
	}

	public ObscuredInt GetScrollLevelCount()
	{
		return m_scrollLevelCount;
	}

	public int GetEndLessScore()
	{
		return m_endlessScore;
	}

	public ObscuredBool IsStory()
	{
		return CurModeType == EN_MODETYPE.E_Adventure;
	}

	public ObscuredBool IsInfinite()
	{
		return CurModeType == EN_MODETYPE.E_Infinite;
	}

	/// <summary>A golden mode is one that the golden_mode table lists.</summary>
	public ObscuredBool IsGolden()
	{
		return golden_mode.Instance().getIntById(((int)CurModeType).ToString(), "no") != -1;
	}

	public ObscuredBool IsBalloon()
	{
		return CurModeType == EN_MODETYPE.E_Balloon;
	}

	public ObscuredBool IsBase()
	{
		return CurModeType == EN_MODETYPE.E_PvpAsyn;
	}

	public ObscuredBool IsPve()
	{
		return CurModeType == EN_MODETYPE.E_Pve;
	}

	public ObscuredBool IsPvp()
	{
		return CurModeType == EN_MODETYPE.E_Pvp;
	}
}
