/// <summary>The guns the player owns, from the save's gun records.</summary>
public class GunDataManager
{
	private static readonly GunDataManager m_instance = new GunDataManager();

	public static GunDataManager Instance
	{
		get { return m_instance; }
	}

	/// <summary>How many guns of this weapon the player owns.</summary>
	public int GetSameGun(int weaponId)
	{
		return SaveManager.Instance.LoadGunData().FindAll(g => g.WeaponID == weaponId).Count;
	}
}
