/// <summary>One gun the player owns.</summary>
public class GunData
{
	public int UniqueID;
	public int WeaponID;
	public int WeaponStar;
	public int Status;
	public int WeaponBreak;
	public int SkillUniqueID;
}
