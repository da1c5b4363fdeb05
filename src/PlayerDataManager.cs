using System.Collections.Generic;
using GameDefine;

/// <summary>
/// The player's currencies and weapons, read from and written to the save (SaveManager's player
/// info) each time, so every screen sees the same values.
/// </summary>
public class PlayerDataManager
{
	private static PlayerDataManager m_instance;

	public static PlayerDataManager GetInstance()
	{
		if (m_instance == null)
		{
			m_instance = new PlayerDataManager();
		}
		return m_instance;
	}

	/// <summary>One of the player's three weapon slots, with the gun record of its weapon (null when none).</summary>
	public class WeaponSlot
	{
		public GunData gunData;
	}

	/// <summary>The three weapon slots from the save's weapon records, each with its weapon's gun record.</summary>
	public WeaponSlot[] m_weaponData
	{
		get
		{
			P_WeaponData[] weapons = SaveManager.Instance.LoadWeapondata();
			List<GunData> guns = SaveManager.Instance.LoadGunData();
			WeaponSlot[] slots = new WeaponSlot[weapons.Length];
			for (int i = 0; i < weapons.Length; i++)
			{
				slots[i] = new WeaponSlot { gunData = guns.Find(g => g.WeaponID == weapons[i].m_weaponID) };
			}
			return slots;
		}
	}

	public int Diamonds
	{
		get { return SaveManager.Instance.LoadPlayerInfo().m_Diamonds; }
	}

	/// <summary>Adds delta diamonds (a negative delta spends them); refused when the player would go below zero.</summary>
	public bool DiamondsChange(int delta)
	{
		P_PlayerInfo info = SaveManager.Instance.LoadPlayerInfo();
		if (info.m_Diamonds + delta < 0)
		{
			return false;
		}
		info.m_Diamonds += delta;
		SaveManager.Instance.SavePlayerInfo(info);
		return true;
	}

	public void GoldChange(int delta)
	{
		P_PlayerInfo info = SaveManager.Instance.LoadPlayerInfo();
		info.m_GoldMoney += delta;
		SaveManager.Instance.SavePlayerInfo(info);
	}

	/// <summary>Whether the player is in a battle; BattleOver clears it.</summary>
	public bool m_isInBattle;

	/// <summary>The battle is left: the player is no longer in it.</summary>
	public void BattleOver()
	{
		m_isInBattle = false;
	}
}
