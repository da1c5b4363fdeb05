/// <summary>
/// The positions that pop-ups are reported from to the SDK (besides the plain numbers that
/// PresentModel.GetPosID writes), and the level a report carries.
/// </summary>
public static class SdkDataManager
{
	public static string pos_shanJin3Tui = "9";
	public static string pos_zhanDou = "11";
	public static string pos_buZu = "12";
	public static string pos_wuQi = "13";
	public static string pos_pvpShop = "14";
	public static string pos_pvpSuccess = "15";
	public static string pos_pvpFailure = "16";
	public static string pos_pvpLack = "17";
	public static string pos_FailurePage = "18";

	/// <summary>The current level for positions inside a battle, else "0".</summary>
	public static string GetLevel(string posId)
	{
		if (posId == pos_zhanDou || posId == pos_buZu || posId == pos_FailurePage)
		{
			return GlobalLevelData.Instance.GetCurrentSelectLevelName();
		}
		return "0";
	}
}
