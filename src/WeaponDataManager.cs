using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// The player's weapons: the part levels of each weapon (m_parts, filled by SaveManager) and the
/// guns owned, loaded from and saved to the gun records.
/// </summary>
public class WeaponDataManager
{
	/// <summary>Parts of a weapon.</summary>
	public const int WEAPONPARTALLNUM = 7;
	/// <summary>Weapons in the game.</summary>
	public const int WEAPONALLNUM = 40;

	public struct ST_SAVEPARTS
	{
		public int m_count;
		public int m_weaponUniteCount;
		public int m_weaponUniteID;
		public ObscuredInt[] m_level;
		public int m_gunLevel;
	}

	public static readonly WeaponDataManager instance = new WeaponDataManager();

	public ST_SAVEPARTS[] m_parts;
	private List<GunData> m_guns;

	public void loadWeaponData()
	{
		m_guns = SaveManager.Instance.LoadGunData();
	}

	public void saveWeaponData()
	{
		if (m_guns != null)
		{
			SaveManager.Instance.SaveGunData(m_guns);
		}
	}

	public bool IsNoHaveGunById(int id)
	{
		return !SaveManager.Instance.LoadGunData().Exists(g => g.WeaponID == id);
	}
}
