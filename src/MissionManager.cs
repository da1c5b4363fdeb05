/// <summary>
/// The daily missions, one for each daily counter (DailyDataType): each day their claimed and
/// started flags start over.
/// </summary>
public class MissionManager
{
	private static readonly MissionManager m_instance = new MissionManager();

	public static MissionManager Instance
	{
		get { return m_instance; }
	}

	public void ClearDailyAwardData()
	{
		for (int id = 1; id <= (int)DailyDataType.failed; id++)
		{
			SaveManager.Instance.saveMissionAwardDataById(id, false);
		}
	}

	public void ClearDailyIstartData()
	{
		for (int id = 1; id <= (int)DailyDataType.failed; id++)
		{
			SaveManager.Instance.saveMissionIsStartById(id, false);
		}
	}
}
