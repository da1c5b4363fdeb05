/// <summary>The daily sign-in state: last sign-in date, days signed, and the rewards taken.</summary>
public static class SignInManager
{
	public static int m_lastYear;
	public static int m_lastMonth;
	public static int m_lastDay;
	public static int m_signDay;
	public static int m_isSignDay;
	public static int m_isDay2HaveWpn;
	public static int m_isDay7HaveWpn;
	public static int m_isDay3HaveModel;
}
