/// <summary>The level choice screen: whether it is entered back from a battle.</summary>
public static class EnterChoose
{
	public static bool m_isBattle;
}
