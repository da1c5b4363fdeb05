namespace GameDefine
{
	/// <summary>What a price is paid in.</summary>
	public enum EN_UnitType
	{
		UnitRMB = 1,
		UnitDiamond = 2,
		UnitHonor = 3,
	}
}
