/// <summary>The current battle's statistics.</summary>
public static class GameStatistics
{
	/// <summary>Clears them when a battle is left or restarted: endless waves, endless score and total.</summary>
	public static void ResetData()
	{
		GlobalLevelData.Instance.m_scrollLevelCount = 0;
		GlobalLevelData.Instance.m_endlessScore = 0;
		EndlessCalculation.Instance.TotalScore = 0;
	}
}
