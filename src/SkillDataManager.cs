/// <summary>The skills of the player's guns.</summary>
public class SkillDataManager
{
	private static readonly SkillDataManager m_instance = new SkillDataManager();

	public static SkillDataManager Instance
	{
		get { return m_instance; }
	}

	/// <summary>The saved skill record of a weapon, or 0 when the weapon has none.</summary>
	public int GetSkillUniqueID(int weaponId)
	{
		foreach (SkillData skill in SaveManager.Instance.LoadGunSkillData())
		{
			if (skill.WeaponID == weaponId)
			{
				return skill.UniqueID;
			}
		}
		return 0;
	}
}
