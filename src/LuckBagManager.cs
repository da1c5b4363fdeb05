/// <summary>How many luck bags the player holds.</summary>
public static class LuckBagManager
{
	private static int m_number;

	public static int getNumber()
	{
		return m_number;
	}

	public static void setNumber(int n)
	{
		m_number = n;
	}
}
