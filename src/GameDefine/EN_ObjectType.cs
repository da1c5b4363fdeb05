namespace GameDefine
{
	/// <summary>What kind of thing a reward or an owned object is.</summary>
	public enum EN_ObjectType
	{
		ObjectGold = 1,
		ObjectDiamond = 2,
		ObjectItem = 3,
		ObjectWeapen = 4,
	}
}
