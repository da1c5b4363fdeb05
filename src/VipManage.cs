/// <summary>Whether the player has bought the VIP pack.</summary>
public class VipManage
{
	private static VipManage m_instance;
	private bool m_isBuyVip;

	public static VipManage GetInstance()
	{
		if (m_instance == null)
		{
			m_instance = new VipManage();
		}
		return m_instance;
	}

	public void SetIsBuyVip(bool b)
	{
		m_isBuyVip = b;
	}
}
