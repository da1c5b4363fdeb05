/*
 * Each report method passes its own name and its arguments as one event to AnalyticsSdk.Report,
 * doing no checks first. The two fields hold state for callers: where the current pop-up or
 * purchase began, and the battle's start time; no method here reads them.
 */
using Analytics;

/// <summary>
/// Sends the game's reports (levels, purchases, pop-ups) to the analytics SDK, one event each,
/// and remembers where the current pop-up was opened from.
/// </summary>
public class DataReportManager
{
	/// <summary>Where a pop-up or a purchase was opened from.</summary>
	public enum EN_ITEMSOURCE
	{
		/// <summary>
		/// The rest count up by one from here, so ITEM_SHOP is 2, and a shop purchase passed on by
		/// BuyManager as (int)source logs "from 2".
		/// </summary>
		ITEM_WHERE = 0,
		ITEM_FIGHT,
		ITEM_SHOP,
		ITEM_NOSTRENGTH,
		ITEM_WEAPONUPSTAR,
		ITEM_MAINDIAMOND,
		ITEM_GOLDLOTTERYONCE,
		ITEM_GOLDLOTTERYTEN,
		ITEM_DIAMONDLOTTERYONCE,
		ITEM_DIAMONDLOTTERYTEN,
		ITEM_GOLDLUCKY,
		ITEM_DIAMONDLUCKY,
		ITEM_EQUIPUPGRADE,
		ITEM_WEAPONUPGRADE,
		ITEM_WEAPON,
		ITEM_successPush,
		ITEM_failPush,
		ITEM_shopPush,
		ITEM_returnPush,
		ITEM_enterPush,
		ITEM_endnessPush,
		ITEM_golden_1Push,
		ITEM_golden_2Push,
		ITEM_golden_3Push,
		ITEM_MAINGOLD,
		ITEM_MAINGIFT,
		ITEM_HONORSHOP,
		ITEM_PVPAYSN_SUCCESS_PUSH,
		ITEM_PVPAYSN_FAILE_PUSH,
		ITEM_BASE,
		ITEM_PVPFIGHT,
		ITEM_BASEINTERFACE,
		ITEM_CARDBOARD,
		ITEM_COMBATFAILUREPAGE,
		ITEM_DIALOGOPEN,
	}

	/// <summary>How an async PvP battle ended.</summary>
	public enum EN_LEVELFAIL
	{
		/// <summary>
		/// The values start at 1, so 0 names no outcome.
		/// </summary>
		FAIL_DEAD = 1,
		FAIL_EXIT = 2,
		SUCCESS_BACK = 3,
	}

	/// <summary>
	/// Created once, eagerly, and the readonly field never points elsewhere.
	/// </summary>
	public static readonly DataReportManager instance = new DataReportManager();

	/// <summary>
	/// Stays ITEM_WHERE until a caller sets it; nothing here resets it.
	/// </summary>
	public EN_ITEMSOURCE POP_PLACE = EN_ITEMSOURCE.ITEM_WHERE;
	/// <summary>Time.time when the current battle began.</summary>
	public float GameBeginTime;

	public void levelRecord(string levelName, int state)
	{
		AnalyticsSdk.Report("levelRecord", levelName, state);
	}

	public void levelRecordInfinite(string levelName, int state)
	{
		AnalyticsSdk.Report("levelRecordInfinite", levelName, state);
	}

	public void levelRecordGolden(string levelName, int state)
	{
		AnalyticsSdk.Report("levelRecordGolden", levelName, state);
	}

	public void levelRecordPve(string levelName, int state)
	{
		AnalyticsSdk.Report("levelRecordPve", levelName, state);
	}

	public void BaseLevel(EN_LEVELFAIL type, int attackPower, int defendPower, int battleType)
	{
		// The enum goes to the SDK as it is, not cast to its number.
		AnalyticsSdk.Report("BaseLevel", type, attackPower, defendPower, battleType);
	}

	public void LevelAction(int level, int action)
	{
		AnalyticsSdk.Report("LevelAction", level, action);
	}

	public void DataEyeForClose(BuyManager.EN_KindType kind, int v)
	{
		AnalyticsSdk.Report("DataEyeForClose", kind, v);
	}

	public void useDiamond(BuyManager.EN_KindType kind, int cost, int left)
	{
		AnalyticsSdk.Report("useDiamond", kind, cost, left);
	}

	public void CostHonorBuy(string name)
	{
		AnalyticsSdk.Report("CostHonorBuy", name);
	}

	public void BuyGun(string name, int from)
	{
		AnalyticsSdk.Report("BuyGun", name, from);
	}
}
