/// <summary>The PvP screens: which one a pop-up opened from PvP returns to.</summary>
public class PvpManager
{
	public enum Pvp_UiType
	{
		None,
		PVP_base_UI,
	}

	public static Pvp_UiType m_uiType = Pvp_UiType.None;
}
