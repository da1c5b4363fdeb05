/// <summary>
/// The game modes. E_Adventure is mode 1 of the mode table; the golden modes' values are their
/// "no" in the golden_mode table, the balloon mode (105) being one of them.
/// </summary>
public enum EN_MODETYPE
{
	E_Adventure = 1,
	E_Infinite = 2,
	E_Pve = 3,
	E_Pvp = 4,
	E_PvpAsyn = 5,
	E_Golden1 = 101,
	E_Golden3 = 103,
	E_Golden4 = 104,
	E_Balloon = 105,
}
