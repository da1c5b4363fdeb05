using UnityEngine;

/// <summary>The player's honour, kept in the save's honour record.</summary>
public class CurrencyManager
{
	/// <summary>Why honour changes.</summary>
	public enum AddHonorGoodsSource
	{
		/// <summary>Spent in the honour shop: the amount is taken, not added.</summary>
		HONOR_LOG_SRC_STORE_BUY = 1,
	}

	private static readonly CurrencyManager m_instance = new CurrencyManager();

	public static CurrencyManager Instance
	{
		get { return m_instance; }
	}

	public float Honor
	{
		get { return SaveManager.Instance.GetHonor(); }
	}

	public void AddHonor(float value, int source)
	{
		if (source == (int)AddHonorGoodsSource.HONOR_LOG_SRC_STORE_BUY)
		{
			value = -value;
		}
		SaveManager.Instance.SaveHonor(Honor + value);
		Debug.Log("honour " + value + " from " + (AddHonorGoodsSource)source + ", now " + Honor);
	}
}
