/// <summary>The skill of one of the player's guns.</summary>
public class SkillData
{
	public int UniqueID;
	public int SkillLevel;
	public int WeaponID;
	public int SkillID;
}
