/*
 * Persists the game's player state through Unity PlayerPrefs and the ObscuredPrefs store of the
 * CodeStage anti-cheat library, and exposes it as one eagerly created singleton. Most methods map
 * one value to a fixed key, or to a prefix followed by an id. Counters follow a read, add, write
 * pattern. A few areas keep in-memory copies that must be loaded before use: ModeGroup for level
 * progress (built by LoadModeData, rewritten in full by SaveModeData), GoldenTimesDict (filled by
 * InitGoldenTimes), and the online-reward arrays (filled by LoadOnlineData). Lists are kept as id
 * arrays through SaveUtilty, with one key per id per field.
 */
using System;
using System.Collections.Generic;
using GameDefine;
using CodeStage.AntiCheat.ObscuredTypes;
using System.Text.RegularExpressions;
using Utils;
using UnityEngine;

//存檔管理
public class SaveManager
{
	/// <summary>
	/// Private so that the only instance is m_instance; callers reach it through
	/// SaveManager.Instance.
	/// </summary>
	private SaveManager ()
	{
	}

    /// <summary>
    /// ModeCount:所有起始Mode数量
    /// </summary>
	public ObscuredInt ModeCount;
    /// <summary>
    /// ModeGroup:所有起始Mode数据
    /// </summary>
	public Dictionary<int,ModeData> ModeGroup;

	/// <summary>
	/// Cache of the lifetime spending total. LoadCostMoney refreshes it from PlayerPrefs on every
	/// call, so it is never newer than the stored value.
	/// </summary>
	private ObscuredFloat CostMoney;

	private int[] m_levelStatus;
	private int[] m_levelStar;
	private int[] m_itemNum;
	private int[] m_guide;

    /// <summary>
    /// GoldenTimes 字典
    /// </summary>
	public Dictionary<EN_MODETYPE, ObscuredInt> GoldenTimesDict = new Dictionary<EN_MODETYPE, ObscuredInt> ();

	/// <summary>
	/// Created by the static field initializer when the type is first used, so Instance never
	/// returns null. Every caller shares the same ModeGroup, GoldenTimesDict and online-reward
	/// arrays.
	/// </summary>
	private static SaveManager m_instance = new SaveManager ();

	public static SaveManager Instance {
		get{ return m_instance;}
	}


    /// <summary>
    /// Number of adventure level slots that GetAllStarCount sums. The adventure mode's LevelStars
    /// array must have at least this many entries, and the level-range helpers below also read up
    /// to index 119.
    /// </summary>
    public ObscuredInt m_maxLevelCount = 120;

    /// <summary>
    /// A missing key reads as 0. This counter lives only in ObscuredPrefs, so it must be read and
    /// written through that API, as SaveEnterPVPCount and ResetEnterPVPCount do.
    /// </summary>
    public ObscuredInt LoadEnterPVPCount ()
    {
        return ObscuredPrefs.GetInt ("enter_pvp_count", 0);
    }

    public void SaveEnterPVPCount (ObscuredInt addNum)
    {
        // Read, add, write. addNum may be negative to decrement, and there is no floor, so the
        // stored count can go below zero.
        ObscuredInt have = ObscuredPrefs.GetInt ("enter_pvp_count", 0);
        have += addNum;
        ObscuredPrefs.SetInt ("enter_pvp_count", have);
    }

    public void ResetEnterPVPCount ()
    {
        ObscuredPrefs.SetInt ("enter_pvp_count", 0);
    }

    public bool IsFirstEnterBase ()
    {
        // Defaults to true, so a fresh install reports a first entry until SaveFirstEnterBase
        // stores false. Nothing here sets it back to true.
        return ObscuredPrefs.GetBool ("first_enter_base", true);
    }

    public void SaveFirstEnterBase ()
    {
        ObscuredPrefs.SetBool ("first_enter_base", false);
    }

    public int GetBaseLevel ()
    {
        return ObscuredPrefs.GetInt ("player_base_level", 0);
    }

    public void SetBaseLevel (int level)
    {
        ObscuredPrefs.SetInt ("player_base_level", level);
    }

    //对战功勋
    public ObscuredInt IsGotScoreReward (int id)
    {
        // One value per reward id, stored under pvp_score_reward_id followed by the id; for
        // example, id 3 uses pvp_score_reward_id3. An unset id reads 0, and GetScoreReward stores
        // whatever state it is given.
        return PlayerPrefs.GetInt ("pvp_score_reward_id" + id, 0);
    }

    public void GetScoreReward (int id, ObscuredInt state)
    {
        PlayerPrefs.SetInt ("pvp_score_reward_id" + id, state);
    }

    //排名奖励(日)
    public ObscuredInt IsGotDayRankReward ()
    {
        // Holds the timestamp passed to GetDayRankReward, or 0 when none has been stored. The
        // weekly pair below works the same way with its own key.
        return PlayerPrefs.GetInt ("pvp_day_rank_reward", 0);
    }

    public void GetDayRankReward (ObscuredInt reward_timestamp)
    {
        PlayerPrefs.SetInt ("pvp_day_rank_reward", reward_timestamp);
    }

    //排名奖励(周)
    public ObscuredInt IsGotWeekRankReward ()
    {
        return PlayerPrefs.GetInt ("pvp_week_rank_reward", 0);
    }

    public void GetWeekRankReward (ObscuredInt reward_timestamp)
    {
        PlayerPrefs.SetInt ("pvp_week_rank_reward", reward_timestamp);
    }

    /// <summary>
    /// 删除本地所有保存的订单信息
    /// </summary>
    public void DeleteLocalOrder ()
    {
		// The pending order id must be read before its key is deleted, because the buy-count key
		// is named after it (UnUploadOrderBuyNum followed by the id). With no pending order,
		// nothing is deleted.
		string id = PlayerPrefs.GetString ("UnUploadOrder");
		if(string.IsNullOrEmpty(id)) {return;}
		PlayerPrefs.DeleteKey("UnUploadOrder");
		PlayerPrefs.DeleteKey("UnUploadOrderBuyNum"+id);
    }

	/// <summary>
	/// 保存要上传的订单的商品类型
	/// </summary>
	/// <param name="id">订单ID</param>
	/// <param name="curBuyNum">商品当前购买次数</param>
	public void SaveUnUploadOrder (uint id, uint curBuyNum)
	{
		// Only one pending order id is held; a new call replaces it. The id is written as decimal
		// text so GetUnUploadOrder can parse it back and rebuild the buy-count key name.
		PlayerPrefs.SetString ("UnUploadOrder", id.ToString ());
		PlayerPrefs.SetInt ("UnUploadOrderBuyNum" + id.ToString (), (int)curBuyNum);
	}

	/// <summary>
	/// 获取该订单的商品类型
	/// </summary>
	/// <returns>订单ID</returns>
	public pvp.RMBSynPackgeReq GetUnUploadOrder ()
	{
		string id = PlayerPrefs.GetString ("UnUploadOrder");
		// Returns null when no order is pending, so callers must check for null before using the
		// request.
		if(string.IsNullOrEmpty(id)) {return null;}
		pvp.RMBSynPackgeReq packgeBuyReq = new pvp.RMBSynPackgeReq();
		// The stored id doubles as the package id. Cast to BuyManager.EN_KindType, it also selects
		// the goods entry whose goodUnit gives the money type.
		int kindID = int.Parse(id);
		int curGoodBuyNum = PlayerPrefs.GetInt("UnUploadOrderBuyNum"+id);
		BuyManager.KindsInfo goodStillInfo = BuyManager.GetInstance().GetKindsById((BuyManager.EN_KindType)kindID);
		packgeBuyReq.packge_info = new pvp.PackgeInfo();
		packgeBuyReq.packge_info.packge_ID = (uint)kindID;
		// A request always reports a single package. The purchase count is the one captured when
		// the order was saved, not a live value.
		packgeBuyReq.packge_info.packge_num = 1;
		packgeBuyReq.packge_info.cur_buy_num = (uint)curGoodBuyNum;
		packgeBuyReq.packge_info.money_type = (uint)goodStillInfo.goodUnit;
		packgeBuyReq.statistics_info = new pvp.RMBStatisticsInfo();
        packgeBuyReq.statistics_info.pay_platform_type = GlobalData.PayPlatform;
		packgeBuyReq.statistics_info.etatistics_uid = FunctionSwitch.UID;
		// The lifetime spend is a float that the uint cast truncates toward zero, so 12.9 is sent
		// as 12. cur_money does the same with the PvP honor spend.
		packgeBuyReq.statistics_info.total_money = (uint)SaveManager.Instance.LoadCostMoney();
		packgeBuyReq.statistics_info.cur_money = (uint)(float)SaveManager.Instance.LoadHonorCostMoney();
		return packgeBuyReq;
	}

#region --黄金时间活动

	/// <summary>
	/// Fills GoldenTimesDict from the golden_mode table only when it is empty, so repeated calls
	/// keep the in-memory values. LoadGoldenTimes and SaveGoldenTimes depend on this having run.
	/// </summary>
	public void InitGoldenTimes ()
	{
		if (GoldenTimesDict.Count == 0) {
			int max = golden_mode.Instance ().num ();
			for (int i=0; i<max; i++) {
				int modeType = golden_mode.Instance ().getInt (i, "no");
				// Each mode starts at 1 when nothing is stored. The E_Balloon mode re-reads with a
				// default of 3, so a stored value wins either way and only a missing key differs.
				// Each mode type may appear only once in the table, because Dictionary.Add throws
				// on a duplicate key.
				ObscuredInt number = PlayerPrefs.GetInt ("GoldenTimes" + modeType.ToString (), 1);
				if (modeType == (int)EN_MODETYPE.E_Balloon) {
					number = PlayerPrefs.GetInt ("GoldenTimes" + modeType.ToString (), 3);
				}
				GoldenTimesDict.Add ((EN_MODETYPE)modeType, number);
			}
		}
	}

	/// <summary>
	/// Returns 0 for a mode not in GoldenTimesDict, which includes every mode when InitGoldenTimes
	/// has not run.
	/// </summary>
	public ObscuredInt LoadGoldenTimes (EN_MODETYPE type)
	{
		ObscuredInt outValue = 0;
		GoldenTimesDict.TryGetValue (type, out outValue);
		return outValue;
	}

	/// <summary>
	/// Only modes already in the dictionary are changed and persisted; an unknown mode returns 0
	/// and writes nothing. addNum may be negative: a stored 3 with addNum -1 becomes 2, saved under
	/// GoldenTimes followed by the numeric mode value.
	/// </summary>
	public ObscuredInt SaveGoldenTimes (EN_MODETYPE type, int addNum)
	{
		ObscuredInt outValue = 0;
		if (GoldenTimesDict.TryGetValue (type, out outValue)) {
			outValue += addNum;
			GoldenTimesDict [type] = outValue;
			PlayerPrefs.SetInt ("GoldenTimes" + ((int)type).ToString (), outValue);
		}
		
		return outValue;
	}

	/// <summary>
	/// Rebuilds GoldenTimesDict and the stored counts from the table in one pass, so it also works
	/// before InitGoldenTimes. E_Balloon gets 3, every other mode gets 1, and each mode's buy count
	/// is set back to 1.
	/// </summary>
	public void ResetGoldenTimes ()
	{
		GoldenTimesDict.Clear ();
		int max = golden_mode.Instance ().num ();
		for (int i=0; i<max; i++) {
			int modeType = golden_mode.Instance ().getInt (i, "no");
			PlayerPrefs.SetInt ("GoldenTimes" + modeType.ToString (), 1);
            if (modeType == (int)EN_MODETYPE.E_Balloon) {
                PlayerPrefs.SetInt ("GoldenTimes" + modeType.ToString (), 3);
                GoldenTimesDict.Add ((EN_MODETYPE)modeType, 3);
            }
            else
            {
			GoldenTimesDict.Add ((EN_MODETYPE)modeType, 1);
            }
			SaveGoldenTimesBuyCount((EN_MODETYPE)modeType, 1);
		}
	}

	public DateTime LoadGoldenTimesEnterTime (EN_MODETYPE type)
	{
        string key = "GoldenTimesEnterTime" + ((int)type).ToString ();
        // The fallback is turned into text and parsed back, so a missing key yields one second
        // past the epoch. Stored strings are parsed by Convert.ToDateTime under the current
        // culture, so they must be in a form that culture accepts.
        DateTime defaultTime = new DateTime (1970, 1, 1, 0, 0, 1);
        return Convert.ToDateTime (PlayerPrefs.GetString (key, defaultTime.ToString ()));
	}

	public void SaveGoldenTimesEnterTime (EN_MODETYPE type, string enterTime)
	{
		// Takes the time as preformatted text and stores it unchanged. LoadGoldenTimesEnterTime
		// parses it, so the caller's format decides whether the round trip works.
		PlayerPrefs.SetString ("GoldenTimesEnterTime" + ((int)type).ToString (), enterTime);
	}

	public int LoadGoldenTimesBuyCount (EN_MODETYPE type)
	{
		// A mode with no stored buy count reads as 1, the same value ResetGoldenTimes writes.
		return PlayerPrefs.GetInt ("GoldenTimesBuyCount" + ((int)type).ToString (), 1);
	}

	public void SaveGoldenTimesBuyCount (EN_MODETYPE type, int saveNum)
	{
		PlayerPrefs.SetInt ("GoldenTimesBuyCount" + ((int)type).ToString (), saveNum);
	}
#endregion

#region ---关卡通用幸运
	public ObscuredFloat GetLuckyValue (int type)
	{
		return PlayerPrefs.GetFloat ("LuckyValue" + type.ToString (), 0);
	}

	public void SaveLuckyValue (int type, ObscuredFloat count)
	{
		// Adds to the stored value and caps the total at 100; for example, 95 plus 10 stores 100.
		// There is no lower bound, so a negative count can take it below 0.
		ObscuredFloat _count = PlayerPrefs.GetFloat ("LuckyValue" + type.ToString (), 0);
		_count += count;
		if((float)_count>=100)
		{
			_count = 100;
		}
		PlayerPrefs.SetFloat ("LuckyValue" + type.ToString (), _count);
	}

	public void ResetLuckValue (int type)
	{
		// Resetting the lucky value also clears the GetFinalReward flag for the same type number.
		PlayerPrefs.SetFloat ("LuckyValue" + type.ToString (), 0);
        PlayerPrefs.SetInt("GetFinalReward" + type.ToString (), 0);
	}



#endregion

#region --辅助瞄准

	public bool GetAssistAim ()
	{
        // Stored as 1 or 0. Any value other than 1, including a missing key, reads as false.
        return PlayerPrefs.GetInt ("AssistAim", 0) == 1;
	}

	public void SaveAssistAim (bool state)
	{
		PlayerPrefs.SetInt ("AssistAim", state ? 1 : 0);
	}
#endregion


#region ---关卡特殊商店背景和弹出广告
	public int LoadGiftPushTotalCount ()
	{
		return PlayerPrefs.GetInt ("GiftPushTotalCount", 0);
	}

	public void SaveGiftPushTotalCount (int addCount)
	{
		// Read, add, write through LoadGiftPushTotalCount, so the count accumulates across
		// sessions until ResetGiftPushTotalCount sets it to 0.
		int _count = LoadGiftPushTotalCount ();
		_count += addCount;
		PlayerPrefs.SetInt ("GiftPushTotalCount", _count);
	}

    public void ResetGiftPushTotalCount ()
	{
		PlayerPrefs.SetInt ("GiftPushTotalCount", 0);
	}
#endregion

#region-- --章节解锁提示
	public int GetChapterDimandFlag (int chapter)
	{
        // One flag per chapter, stored under Chapter_ followed by the chapter number. Unset
        // chapters read 0.
        return PlayerPrefs.GetInt ("Chapter_" + chapter, 0);
	}

	public void SetChapterDimandFlag (int chapter,int flag)
	{
        PlayerPrefs.SetInt ("Chapter_" + chapter, flag);
	}

	public int LoadTodayFaileNum ()
	{
        return PlayerPrefs.GetInt ("TodayBattleFaile", 0);
	}

	public void SaveTodayFaileNum (int count)
	{
        // Accumulates the count passed in. Nothing in this method resets it per day; only
        // ResetTodayFialeNum sets it back to 0.
        int _count = PlayerPrefs.GetInt ("TodayBattleFaile", 0);
        _count += count;
        PlayerPrefs.SetInt ("TodayBattleFaile", _count);
	}

    public void ResetTodayFialeNum ()
	{
		PlayerPrefs.SetInt ("TodayBattleFaile", 0);
	}
#endregion
	/// <summary>
	/// 创建起始所有Mode数据
	/// </summary>
	public void InitModeData ()
	{
		// ModeCount is the number of rows in the mode table. ModeGroup is rebuilt from scratch and
		// any progress held in memory is dropped, so calling this and then SaveModeData would
		// overwrite stored progress with zeros.
		ModeCount = mode.Instance ().num ();
		//创建Mode数据的字典，用Mode的ID作为Key，Value是一个自定义的ModeData
		ModeGroup = new Dictionary<int, ModeData> ();
		for (int i=0; i<ModeCount; i++) {
			ModeData data = new ModeData ();
			//获取当前ID
			int modeId = mode.Instance ().getInt (i, "ID");
			//对自定义类ModeData赋初值
			data.ID = modeId;
			data.ModeName = mode.Instance ().getById (modeId.ToString (), "ModeName");
			data.LevelCount = mode.Instance ().getIntById (modeId.ToString (), "LevelCount");
			data.LockState = mode.Instance ().getIntById (modeId.ToString (), "LockState");
			//根据关卡数量创建关卡相应State和Star的数组
			if (data.LevelCount > 0) {
				// Modes with a LevelCount of 0 or less get no arrays, which is why the load and
				// save loops skip them.
				data.LevelStates = new int[data.LevelCount];
				data.LevelStars = new int[data.LevelCount];
				data.LevelBoxes = new int[data.LevelCount];
			}
			//加入ModeGroup
			ModeGroup.Add (modeId, data);
		}
	}
	/// <summary>
	/// 加载所有Mode数据
	/// </summary>
	public void LoadModeData ()
	{
		// Starts from fresh arrays, then copies stored values in. Keys use the table row index i,
		// not the mode id; for example, row 1's third level star is Mode1LevelStars2. Reordering
		// rows in the mode table would therefore attach saved progress to a different mode.
		InitModeData ();
		for (int i=0; i<ModeCount; i++) {
			int modeId = mode.Instance ().getInt (i, "ID");
			// A mode with no levels has nothing to load; the modes after it still load theirs.
			if (ModeGroup [modeId].LevelCount <= 0) {
				continue;
			}
			for (int j=0; j<ModeGroup[modeId].LevelCount; j++) {
				// Each missing key reads as 0, which ModeDataCompatible treats as locked.
				ModeGroup [modeId].LevelStates [j] = PlayerPrefs.GetInt ("Mode" + i.ToString () + "LevelStates" + j.ToString (), 0);
				ModeGroup [modeId].LevelStars [j] = PlayerPrefs.GetInt ("Mode" + i.ToString () + "LevelStars" + j.ToString (), 0);
				ModeGroup [modeId].LevelBoxes [j] = PlayerPrefs.GetInt ("Mode" + i.ToString () + "LevelBoxes" + j.ToString (), 0);
				//初始化第一关解锁状态
				if (j == 0 && ModeGroup [modeId].LevelStates [j] == 0) {
					// The first level of every mode is always at least unlocked in memory. A
					// stored 0 becomes 1, and it is written back on the next SaveModeData.
					ModeGroup [modeId].LevelStates [j] = 1;
				}
			}
		}
	}
	/// <summary>
	/// 保存所有ModeData数据
	/// </summary>
	public void SaveModeData ()
	{
		// Writes every level of every mode, not only the changed entry, so each single setter
		// below costs three PlayerPrefs writes per level of every mode. Keys mirror LoadModeData
		// and use the row index i.
		for (int i=0; i<ModeCount; i++) {
			int modeId = mode.Instance ().getInt (i, "ID");
			if (ModeGroup [modeId].LevelCount > 0) {
				for (int j=0; j<ModeGroup[modeId].LevelCount; j++) {
					PlayerPrefs.SetInt ("Mode" + i.ToString () + "LevelStates" + j.ToString (), ModeGroup [modeId].LevelStates [j]);
					PlayerPrefs.SetInt ("Mode" + i.ToString () + "LevelStars" + j.ToString (), ModeGroup [modeId].LevelStars [j]);
					PlayerPrefs.SetInt ("Mode" + i.ToString () + "LevelBoxes" + j.ToString (), ModeGroup [modeId].LevelBoxes [j]);
				}
			}
		}
	}
	/// <summary>
	/// 设置关卡状态
	/// </summary>
	/// <param name="modeType">Mode ID.</param>
	/// <param name="level">关卡数.</param>
	/// <param name="state">状态.</param>
	public void SetModeLevel (EN_MODETYPE modeType, ObscuredInt level, ObscuredInt state)
	{
		// level is 1-based, so level 1 writes index 0; level 0 or a value past LevelCount throws.
		// ModeGroup must already exist, which the adventure wrappers such as saveLevelStatus
		// ensure by loading first.
		ModeGroup [(int)modeType].LevelStates [level - 1] = state;
		//保存一次
		SaveModeData ();
	}
	/// <summary>
	/// 设置关卡星级
	/// </summary>
	/// <param name="modeType">Mode ID.</param>
	/// <param name="level">关卡数.</param>
	/// <param name="count">星级数.</param>
	public void SetModeStar (EN_MODETYPE modeType, ObscuredInt level, ObscuredInt count)
	{
		// Same 1-based indexing and full save as SetModeLevel, applied to LevelStars.
		ModeGroup [(int)modeType].LevelStars [level - 1] = count;
		//保存一次
		SaveModeData ();
	}
	/// <summary>
	/// 设置关卡宝箱
	/// </summary>
	/// <param name="modeType">Mode ID.</param>
	/// <param name="level">关卡数.</param>
	/// <param name="state">宝箱状态.</param>
	public void SetModeBox (EN_MODETYPE modeType, ObscuredInt level, ObscuredInt state)
	{
		// Same 1-based indexing and full save as SetModeLevel, applied to LevelBoxes.
		ModeGroup [(int)modeType].LevelBoxes [level - 1] = state;
		//保存一次
		SaveModeData ();
	}

	/// <summary>
	/// 兼容模式
	/// </summary>
	public void ModeDataCompatible ()
	{
		// Touches only the mode whose id is 1. It pairs slot j with slot j+20 for j from 20 to 39,
		// so indexes 20..39 are matched against 40..59; for example, index 25 pairs with 45. That
		// mode needs at least 60 levels. When the first slot is unlocked and the second is locked,
		// or both are locked, the pair is left as it is.
		for (int i=1; i<2; i++) {
			for (int j=0; j<ModeGroup[i].LevelCount; j++) {
				if (j + 20 >= 40 && j + 20 <= 59) {
					//If the first is locked and the second is not, move the second into the first.
					const int stateLocked = 0;
					if (ModeGroup [i].LevelStates [j] == stateLocked && ModeGroup [i].LevelStates [j + 20] != stateLocked) {
						ModeGroup [i].LevelStates [j] = ModeGroup [i].LevelStates [j + 20];
						ModeGroup [i].LevelStars [j] = ModeGroup [i].LevelStars [j + 20];
						ModeGroup [i].LevelBoxes [j] = ModeGroup [i].LevelBoxes [j + 20];
						ModeGroup [i].LevelStates [j + 20] = stateLocked;
						ModeGroup [i].LevelStars [j + 20] = 0;
						ModeGroup [i].LevelBoxes [j + 20] = 0;
					} else if (ModeGroup [i].LevelStates [j] != stateLocked && ModeGroup [i].LevelStates [j + 20] != stateLocked) {
						//Swap these two
						int tempState = ModeGroup [i].LevelStates [j];
						int tempStar = ModeGroup [i].LevelStars [j];
						int tempBox = ModeGroup [i].LevelBoxes [j];
						
						ModeGroup [i].LevelStates [j] = ModeGroup [i].LevelStates [j + 20];
						ModeGroup [i].LevelStars [j] = ModeGroup [i].LevelStars [j + 20];
						ModeGroup [i].LevelBoxes [j] = ModeGroup [i].LevelBoxes [j + 20];
						
						ModeGroup [i].LevelStates [j + 20] = tempState;
						ModeGroup [i].LevelStars [j + 20] = tempStar;
						ModeGroup [i].LevelBoxes [j + 20] = tempBox;
					}
				}
			}
		}
		// Runs after every pair is handled, so all moves and swaps are persisted in one full
		// write.
		SaveModeData ();
	}

    /// <summary>
    /// 加载个人竞技场排名缓存数据
    /// </summary>
    /// <returns>The rank data.</returns>
	public RankData LoadRankData ()
	{
		// Returns a default RankData when nothing is cached. Otherwise the stored text is split on
		// commas and passed to StringToData, which must accept the layout that RankData.ToString
		// writes in SaveRankData.
		RankData rankData = new RankData ();
		string rankDataStr = PlayerPrefs.GetString ("mySelfRankData");
		if (!string.IsNullOrEmpty (rankDataStr)) {
			rankData.StringToData (rankDataStr.Split (','));
		}
		return rankData;
	}
    /// <summary>
    /// 保存个人竞技场排名缓存数据
    /// </summary>
    /// <param name="data">Data.</param>
	public void SaveRankData (RankData data)
	{
		PlayerPrefs.SetString ("mySelfRankData", data.ToString ());
	}
    /// <summary>
    ///  加载竞技场战斗排名存储数据
    /// </summary>
    /// <returns>The array rank.</returns>
	public List<RankData> LoadArrayRank ()
	{
		// Each array element is one RankData in its comma-separated ToString form. An empty stored
		// array yields an empty list, and both branches return the same list object.
		string[] rankData =SaveUtilty.GetStringArray ("EnemyNetRankData");
		List<RankData> dataList = new List<RankData> ();
		if (rankData.Length > 0) {
			for (int i=0; i<rankData.Length; i++) {
				dataList.Add (new RankData ());
				dataList [i].StringToData (rankData [i].Split (','));
			}
			return dataList;
		} else {
			return dataList;
		}
	}
    /// <summary>
    /// 保存竞技场战斗存储排名数据
    /// </summary>
    /// <param name="datas">Datas.</param>
	public void SaveArrayRank (List<RankData> datas)
	{
		// Order is kept, so LoadArrayRank returns entries in the order they were saved.
		string[] record = new string[datas.Count];
		for (int i=0; i<datas.Count; i++) {
			record [i] = datas [i].ToString ();
		}
		SaveUtilty.SetStringArray ("EnemyNetRankData", record);
	}
    /// <summary>
    /// 加载全球排名奖励数据
    /// </summary>
    /// <returns>The net awards.</returns>
	public List<ST_NETRANKAWARD> LoadNetAwards ()
	{
		// Each record holds one award group as colon-separated triples of object type, object id
		// and count; for example, 1,1001,5:2,3,10: gives two awards. The trailing colon leaves an
		// empty last piece, which ends the inner loop.
		string[] record = SaveUtilty.GetStringArray ("NetRankAwards");
		List<ST_NETRANKAWARD> dataList = new List<ST_NETRANKAWARD> ();
		if (record.Length > 0) {
			for (int i=0; i<record.Length; i++) {
				ST_NETRANKAWARD srankAward = new ST_NETRANKAWARD ();
				srankAward.awards = new List<ObjectInfo> ();
				string[] objectStrs = record [i].Split (':');
				for (int j=0; j<objectStrs.Length; j++) {
					if (string.IsNullOrEmpty (objectStrs [j])) {
						break;
					}
					string[] objects = objectStrs [j].Split (',');
					ObjectInfo info = new ObjectInfo ();
					// A triple with fewer than three parts, or with non-numeric text, throws from
					// the index or from int.Parse, so stored records are expected in the form
					// SaveNetAwards writes.
					info.objectType = (GameDefine.EN_ObjectType)int.Parse (objects [0]);
					info.objectId = int.Parse (objects [1]);
					info.objectNum = (ObscuredInt)int.Parse (objects [2]);
					srankAward.awards.Add (info);
				}
				dataList.Add (srankAward);
			}
			
			return dataList;
		} else {
			return dataList;
		}
	}
    /// <summary>
    /// 保存全球排名奖励数据
    /// </summary>
    /// <param name="datas">Datas.</param>
	public void SaveNetAwards (List<ST_NETRANKAWARD> datas)
	{
		// Writes each award as type,id,count followed by a colon, matching what LoadNetAwards
		// splits apart. record[i] starts as null, and the first += turns it into text.
		string[] record = new string[datas.Count];
		for (int i = 0; i < datas.Count; i++) {
			List<ObjectInfo> objectInfos = datas [i].awards;
			string recordItem = string.Empty;
			for (int j = 0; j < objectInfos.Count; j++) {
				recordItem = string.Format ("{0},{1},{2}", (int)datas [i].awards [j].objectType, datas [i].awards [j].objectId, datas [i].awards [j].objectNum);
				record [i] += string.Format ("{0}:", recordItem);
			}
		}
		SaveUtilty.SetStringArray ("NetRankAwards", record);
	}
    /// <summary>
    /// 加载无限模式排名奖励数据
    /// </summary>
    /// <returns>The power stage.</returns>
	public ST_POWERSTAGE[] LoadPowerStage ()
	{
		// Builds one entry per endless_level_reward row, taking ids 1..max and all fields except
		// the claim state from the table. Table id i pairs with the key RankPowerStage(i-1), so
		// row ids must run from 1 without gaps for the state keys to line up.
		int max = endless_level_reward.Instance ().num ();
		ST_POWERSTAGE[] powerStage = new ST_POWERSTAGE[max];
		for (int i=1; i<=max; i++) {
			
			powerStage [i - 1].m_id = i;
			powerStage [i - 1].m_wave = endless_level_reward.Instance ().getIntById (i.ToString (), "lock");
			powerStage [i - 1].m_rewardID = endless_level_reward.Instance ().getIntById (i.ToString (), "reward_ID");
			powerStage [i - 1].m_describe = endless_level_reward.Instance ().getById (i.ToString (), "describe");
			powerStage [i - 1].m_state = PlayerPrefs.GetInt ("RankPowerStage" + (i - 1).ToString (), 0);
		}
		return powerStage;
	}
    /// <summary>
    /// 保存无限模式排名奖励数据
    /// </summary>
    /// <param name="powerStage">Power stage.</param>
	public void SavePowerStage (ST_POWERSTAGE[] powerStage)
	{
		// Writes only m_state, keyed by array position. LoadPowerStage reads it back as table id
		// position+1; the other fields come from the table on each load.
		for (int i=0; i<powerStage.Length; i++) {
			PlayerPrefs.SetInt ("RankPowerStage" + i.ToString (), powerStage [i].m_state);
		}
	}
    /// <summary>
    /// 加载天梯战奖励数据
    /// </summary>
    /// <returns>The rank award.</returns>
	public ST_RANKAWARD[] LoadRankAward ()
	{
		// Ranks run from 1 to max, one per ranking_list row.
		int max = ranking_list.Instance ().num ();
		ST_RANKAWARD[] rankAward = new ST_RANKAWARD[max];
		for (int i=1; i<=max; i++) {
			rankAward [i - 1].m_rank = i;
		}
		int[] state = SaveUtilty.GetIntArray ("RankAwards");
		int[] reward = SaveUtilty.GetIntArray ("RankAwards_reward");
		// No saved state array means first use. Rewards are generated here but not stored, so the
		// caller must pass the result to SaveRankAward, or each call rolls new random rewards.
		if (state.Length <= 0) {
			for (int i=0; i<max; i++) {
				rankAward [i].m_state = 0;
				//根据排名在Id范围内随机奖励
				int rewardId1 = ranking_list.Instance ().getIntById (rankAward [i].m_rank.ToString (), "reward_ID1");
				// A reward_ID1 of -1 marks a rank with no reward: its reward id becomes -1 and its
				// state is set to 3.
				if (rewardId1 == -1) {
					rankAward [i].m_rewardID = -1; 
					rankAward [i].m_state = 3;
				} else {
					int	rewardId2 = ranking_list.Instance ().getIntById (rankAward [i].m_rank.ToString (), "reward_ID2");
					// UnityEngine.Random.Range with int arguments excludes the upper bound, hence
					// the +1. For example, reward_ID1 4 and reward_ID2 6 can give 4, 5 or 6.
					rankAward [i].m_rewardID = UnityEngine.Random.Range (rewardId1, rewardId2 + 1);
					// Rank 1 gets a fixed reward id while weapon 1306 is not owned. Otherwise the
					// continue keeps the random roll and skips the rank-5 check, which cannot
					// apply to index 0 anyway.
					if (i == 0) {
						if (WeaponDataManager.instance.IsNoHaveGunById (1306)) {
							rankAward [i].m_rewardID = 10100;
						} else {
							continue;
						}
					}
					// Rank 5 likewise gets a fixed reward id while weapon 1106 is not owned.
					if (i == 4) {
						if (WeaponDataManager.instance.IsNoHaveGunById (1106)) {
							rankAward [i].m_rewardID = 10500;
						}
					}
				}
			}
			return rankAward;
		} else {
			// Saved path: both saved arrays must have at least max entries. Only rank 1's reward
			// is re-checked against weapon ownership on each load; rank 5 keeps what was saved.
			for (int i=0; i<max; i++) {
				rankAward [i].m_state = state [i];
				rankAward [i].m_rewardID = reward [i];
				if (i == 0) {
					if (!WeaponDataManager.instance.IsNoHaveGunById (1306)) {
					} else {
						rankAward [i].m_rewardID = 10100;
					}
				}
			}
			return rankAward;
		}
	}
    /// <summary>
    /// 保存天梯战奖励数据
    /// </summary>
    /// <param name="rankAward">Rank award.</param>
	public void SaveRankAward (ST_RANKAWARD[] rankAward)
	{
		// Stores states and rewards as two parallel int arrays indexed by rank minus 1, which is
		// the layout LoadRankAward reads back.
		int[] state = new int[rankAward.Length];
		int[] reward = new int[rankAward.Length];
		for (int i=0; i<state.Length; i++) {
			state [i] = rankAward [i].m_state;
			reward [i] = rankAward [i].m_rewardID;
		}
		SaveUtilty.SetIntArray ("RankAwards", state);
		SaveUtilty.SetIntArray ("RankAwards_reward", reward);
	}

    /// <summary>
    /// 金钱保存
    /// </summary>
	public float LoadCostMoney ()
	{
		// Refreshes the CostMoney cache from storage before returning, so the result is always the
		// stored total.
		CostMoney = PlayerPrefs.GetFloat ("TotalCostMoney", 0);
		return CostMoney;
	}

	public void SaveCostMoney (float addMoney)
	{
		// Read, add, write of the float total. The cached field is updated only by the
		// LoadCostMoney call at the start, so it holds the pre-addition value until the next load.
		ObscuredFloat cost = LoadCostMoney ();
		cost += addMoney;
		PlayerPrefs.SetFloat ("TotalCostMoney", cost);
	}

	/// <summary>
	/// pvp功勋金额
	/// </summary>
	/// <returns>The honor cost money.</returns>
	public ObscuredFloat LoadHonorCostMoney ()
	{
		// A float running total kept apart from TotalCostMoney; GetUnUploadOrder reports it as
		// cur_money.
		return PlayerPrefs.GetFloat ("PVPHonorCostMoney", 0);
	}

	public void SaveHonorCostMoney (ObscuredFloat addMoney)
	{
		ObscuredFloat cost = PlayerPrefs.GetFloat ("PVPHonorCostMoney", 0);
		cost += addMoney;
		PlayerPrefs.SetFloat ("PVPHonorCostMoney", cost);
	}

	/// <summary>
	/// 钻石&金币保存
	/// </summary>
	/// <returns>The cost diamond.</returns>
	public ObscuredFloat LoadCostDiamond ()
	{
		return PlayerPrefs.GetFloat ("LocalCostDiamond", 0);
	}

	public void SaveCostDiamond (ObscuredFloat costDiamond)
	{
		// Same read, add, write pattern as the honor spend. The gold total below follows it too.
		ObscuredFloat cost = PlayerPrefs.GetFloat ("LocalCostDiamond", 0);
		cost += costDiamond;
		PlayerPrefs.SetFloat ("LocalCostDiamond", cost);
	}

	public ObscuredFloat LoadCostGold ()
	{
		return PlayerPrefs.GetFloat ("LocalCostGold", 0);
	}

	public void SaveCostGold (ObscuredFloat costGold)
	{
		ObscuredFloat cost = PlayerPrefs.GetFloat ("LocalCostGold", 0);
		cost += costGold;
		PlayerPrefs.SetFloat ("LocalCostGold", cost);
	}

    /// <summary>
    /// Claim state per online_time_reward row, filled by LoadOnlineData. CheckState moves entries
    /// from 0 to 1 and from 1 to 2.
    /// </summary>
    public ObscuredInt[] OnlineStates;
    /// <summary>
    /// Accumulated online time, compared against m_onlineCondition and persisted by SaveOnlineData
    /// under OnlineCountDownTime.
    /// </summary>
    public float OnlineTime;
    /// <summary>
    /// Per-row thresholds read from the online_time_seconds column, one per row in table order.
    /// </summary>
    public float[] m_onlineCondition;
    
    /// <summary>
    /// 加载在线奖励数据
    /// </summary>
    public void LoadOnlineData()
    {
		// Must run before CheckState, SetOnlineStates, SaveOnlineData or ResetOnlineData, since
		// those index these arrays. Row ids 1..n are looked up by position, so the table's ids
		// must match row order.
		m_onlineCondition = new float[online_time_reward.Instance().num()];
        for (int i = 1; i <= m_onlineCondition.Length; i++)
		{
			m_onlineCondition[i-1] = online_time_reward.Instance().getFloatById(i.ToString(), "online_time_seconds");
		}
		OnlineTime = PlayerPrefs.GetFloat ("OnlineCountDownTime", 0);
		OnlineStates = new ObscuredInt[online_time_reward.Instance ().num ()];
		ObscuredInt OnlineCount = PlayerPrefs.GetInt ("OnlineCount", 0);
		// The stored OnlineCount is the table size from the last load. When the table has grown or
		// shrunk, saved states no longer line up with rows, so states and timer restart at 0 in
		// memory and the new size is recorded. For example, with 5 saved and 6 rows now, all six
		// states start at 0.
		if (OnlineCount != online_time_reward.Instance ().num ()) {
			PlayerPrefs.SetInt ("OnlineCount", online_time_reward.Instance ().num ());
			OnlineTime = 0;
			for (int i=0; i<OnlineStates.Length; i++) {
				OnlineStates [i] = 0;
			}
		} else {
			for (int i=0; i<OnlineStates.Length; i++) {
				OnlineStates [i] = PlayerPrefs.GetInt ("OnlineStates_" + i.ToString (), 0);
			}
		}
    }
    /// <summary>
    /// 保存在线奖励数据
    /// </summary>
    public void SaveOnlineData()
    {
        // Writes every state plus the timer, so one call persists the whole online-reward record.
        for (int i = 0; i < OnlineStates.Length; i++)
        {
            PlayerPrefs.SetInt("OnlineStates_" + i.ToString(), OnlineStates[i]);
        }
        PlayerPrefs.SetFloat("OnlineCountDownTime", OnlineTime);
    }
    /// <summary>
    /// 设置在线奖励领取状态
    /// </summary>
    /// <param name="index">奖励Index数值.</param>
    /// <param name="state">领取状态.</param>
    public void SetOnlineStates(int index, int state)
    {
		// Writes only when the state actually changes, so repeated CheckState calls do not hit
		// storage.
		if (OnlineStates [index] != state) {
			OnlineStates [index] = state;
			//保存一次
			SaveOnlineData ();
		}
    }
    /// <summary>
    /// 选择Apply新的设置状态
    /// </summary>
    public void CheckState()
    {
        // Walks thresholds in order: every reached threshold moves state 1 to 2, and the first
        // unreached one moves 0 to 1 and stops the loop. With thresholds 60, 300, 900, OnlineTime
        // 120 and states 1,0,0, the result is 2,1,0. The early break means rows must be in
        // ascending threshold order.
        for (int i = 0; i < m_onlineCondition.Length; i++)
        {
            if (OnlineTime < m_onlineCondition[i])
            {
                if (OnlineStates[i] == 0)
                {
                    SetOnlineStates(i, 1);
                }
                break;
            }
            else
            {
                if (OnlineStates[i] == 1)
                {
                    SetOnlineStates(i, 2);
                }
            }
        }
    }
    /// <summary>
    /// 重置在线奖励数据
    /// </summary>
    public void ResetOnlineData()
    {
        // Zeroes states and timer and persists them; m_onlineCondition keeps its loaded
        // thresholds.
        for (int i = 0; i < OnlineStates.Length; i++)
        {
            OnlineStates[i] = 0;
        }
        OnlineTime = 0;
        SaveOnlineData();
    }

    public bool CheckFirstBuyDiamond()
    {
            return false;
    }

    public void FirstBoughtDiamond()
    {
        PlayerPrefs.SetInt("FirstBuyDiamondState", 1);
    }


    /// <summary>
    /// 加载商品的数据
    /// </summary>
    /// <param name="kindId"></param>
    /// <returns></returns>
    public SGood LoadSGoodById(int kindId)
    {
        // Builds a fresh SGood holding only the stored count; an unknown kind reads as 0.
        SGood good = new SGood();
        good.m_id = kindId;
        good.m_count = PlayerPrefs.GetInt("SGoodsCount" + good.m_id.ToString(), 0);
        return good;
    } 

    /// <summary>
    /// 记录单品购买次数
    /// </summary>
    public void RecodeBuyCount(SGood good, int addCount)
    {
        // Adds to the count held by this SGood object and writes it. The object must be current,
        // for example from LoadSGoodById, or a stale count replaces the stored one.
        good.m_count += addCount;
        SaveSGood(good);
    }
    /// <summary>
    /// 记录单品购买次数
    /// </summary>
    public void RecodeBuyCount(int kindID, int count)
    {
        // Unlike the other overload, this one stores count as the new total instead of adding it.
        PlayerPrefs.SetInt("SGoodsCount" + kindID.ToString(), count);
    }

    /// <summary>
    /// 保存单品的数据
    /// </summary>
    /// <param name="good"></param>
    public void SaveSGood(SGood good)
    {
        PlayerPrefs.SetInt("SGoodsCount" + good.m_id.ToString(), good.m_count);
    }

    ///**************************************武器相关***************************
#region --武器数据相关

    /// <summary>
    /// 加载当前武器数据列表索引(过时)
    /// </summary>
    /// <returns>The gun data index.</returns>
    public ObscuredInt LoadGunDataIndex()
    {
        return PlayerPrefs.GetInt("GunDataIndex", 0);
    }

    /// <summary>
    /// 存储当前武器数据列表索引(过时)
    /// </summary>
    /// <param name="index">Index.</param>
    public void SaveGunDataIndex(ObscuredInt index)
    {
        PlayerPrefs.SetInt("GunDataIndex", index);
    }

    /// <summary>
    /// 加载武器数据
    /// </summary>
    /// <returns>The gun data.</returns>
    public List<GunData> LoadGunData ()
    {
        // The id list in GunDataIDArray decides which guns exist. Each gun's fields are separate
        // keys ending in its UniqueID; for example, UniqueID 7 reads GunDataWeaponID7,
        // GunDataWeaponStar7 and so on. Missing fields read as 0.
        int[] data = SaveUtilty.GetIntArray ("GunDataIDArray");
        List<GunData> dataList = new List<GunData> ();
        for (int i=0; i<data.Length; i++) {
            GunData gunData = new GunData ();
            gunData.UniqueID = data [i];
            gunData.WeaponID = PlayerPrefs.GetInt ("GunDataWeaponID" + data [i]);
            gunData.WeaponStar = PlayerPrefs.GetInt ("GunDataWeaponStar" + data [i]);
            gunData.Status = PlayerPrefs.GetInt ("GunDataStatus" + data [i]);
            gunData.WeaponBreak = PlayerPrefs.GetInt ("GunDataBreak" + data [i]);
            // When no skill id was saved for this gun, the default comes from SkillDataManager for
            // its WeaponID, so WeaponID must be set first, as it is here. The savers below do not
            // write this key.
            gunData.SkillUniqueID = PlayerPrefs.GetInt ("GunSkillUniqueID" + data [i], SkillDataManager.Instance.GetSkillUniqueID (gunData.WeaponID));
            dataList.Add (gunData);
        }
        return dataList;
    }

    /// <summary>
    /// 存储武器数据
    /// </summary>
    /// <param name="data">Data.</param>
    public void SaveGunData (GunData data)
    {
        // Adds the gun's id to the list only when it is absent, so saving an existing gun updates
        // its fields without duplicating it.
        int[] dataArray = SaveUtilty.GetIntArray ("GunDataIDArray");
        bool haveData = false;
        for (int i=0; i<dataArray.Length; i++) {
            if (dataArray [i] == data.UniqueID) {
                haveData = true;
            }
        }
        if (!haveData) {
            // Copies into an array one longer and appends the new id at the end, keeping the
            // existing order.
            int[] newArray = new int[dataArray.Length + 1];
            for (int i=0; i<dataArray.Length; i++) {
                newArray [i] = dataArray [i];
            }
            newArray [dataArray.Length] = data.UniqueID;
            SaveUtilty.SetIntArray ("GunDataIDArray", newArray);
        }
        PlayerPrefs.SetInt ("GunDataWeaponID" + data.UniqueID, data.WeaponID);
        PlayerPrefs.SetInt ("GunDataWeaponStar" + data.UniqueID, data.WeaponStar);
        PlayerPrefs.SetInt ("GunDataStatus" + data.UniqueID, data.Status);
        PlayerPrefs.SetInt ("GunDataBreak" + data.UniqueID, data.WeaponBreak);
    }

    /// <summary>
    /// 存储武器数据列表
    /// </summary>
    /// <param name="dataList">Data list.</param>
    public void SaveGunData (List<GunData> dataList)
    {
        // Replaces the whole id list with the ids in this list, in list order, and writes every
        // gun's fields.
        int count = dataList.Count;
        int[] dataArray = new int[count];
        for (int i=0; i<count; i++) {
            dataArray [i] = dataList [i].UniqueID;
            PlayerPrefs.SetInt ("GunDataWeaponID" + dataArray [i], dataList [i].WeaponID);
            PlayerPrefs.SetInt ("GunDataWeaponStar" + dataArray [i], dataList [i].WeaponStar);
            PlayerPrefs.SetInt ("GunDataStatus" + dataArray [i], dataList [i].Status);
            PlayerPrefs.SetInt ("GunDataBreak" + dataArray [i], dataList [i].WeaponBreak);
        }
        SaveUtilty.SetIntArray ("GunDataIDArray", dataArray);
    }

    /// <summary>
    /// 删除武器数据
    /// </summary>
    /// <param name="data">Data.</param>
    public void DelGunData (GunData data)
    {
        // Expects the id to be in the list exactly once, because the new array is sized one
        // shorter before filtering.
        int[] dataArray = SaveUtilty.GetIntArray ("GunDataIDArray");
        int[] newArray = new int[dataArray.Length - 1];
        int newArrayIndex = 0;
        for (int i=0; i<dataArray.Length; i++) {
            if (dataArray [i] != data.UniqueID) {
                newArray [newArrayIndex] = dataArray [i];
                newArrayIndex++;
            }
        }
        SaveUtilty.SetIntArray ("GunDataIDArray", newArray);
        PlayerPrefs.DeleteKey ("GunDataWeaponID" + data.UniqueID);
        PlayerPrefs.DeleteKey ("GunDataWeaponStar" + data.UniqueID);
        PlayerPrefs.DeleteKey ("GunDataStatus" + data.UniqueID);
        PlayerPrefs.DeleteKey ("GunDataBreak" + data.UniqueID);
        
    }
#endregion

#region --武器技能数据

    public ObscuredInt LoadGunSkillDataIndex()
    {
        return PlayerPrefs.GetInt("GunSkillDataIndex", 0);
    }


    public void SaveGunSkillDataIndex(ObscuredInt index)
    {
        PlayerPrefs.SetInt("GunSkillDataIndex", index);
    }


    public List<SkillData> LoadGunSkillData()
    {
        // Same id-list layout as the gun data: GunSkillDataIDArray lists unique ids, and level and
        // weapon id are stored per id. SkillID is not stored; it is looked up from wpnConfig by
        // WeaponID and then used to find the skill's highest level.
        int[] data = SaveUtilty.GetIntArray("GunSkillDataIDArray");
        List<SkillData> dataList = new List<SkillData>();
        for (int i = 0; i < data.Length; i++)
        {
            SkillData skillData = new SkillData();
            skillData.UniqueID = data[i];
            skillData.SkillLevel = PlayerPrefs.GetInt("GunSkillDataLevel" + data[i]);
            skillData.WeaponID = PlayerPrefs.GetInt("GunSkillDataWeaponID"+ data[i]);
            skillData.SkillID = wpnConfig.Instance().getIntById(skillData.WeaponID.ToString(), "skill_ID");
            int maxLevel = SkillConfig.Instance().getIntById(skillData.SkillID.ToString(), "skill_highestlevel");
            // Out-of-range levels fall back to 1. With a highest level of 5, a stored 7 or 0 loads
            // as 1.
            if (skillData.SkillLevel > maxLevel || skillData.SkillLevel <= 0)
            {
                skillData.SkillLevel = 1;
            }
            dataList.Add(skillData);
        }
        return dataList;
    }
  /// <summary>
  /// Appends the id when it is new, as SaveGunData does, then clamps the level the same way the
  /// loader does before writing it.
  /// </summary>
  public void SaveGunSkillData(SkillData data)
    {
        int[] dataArray = SaveUtilty.GetIntArray("GunSkillDataIDArray");
        bool haveData = false;
        for (int i = 0; i < dataArray.Length; i++)
        {
            if (dataArray[i] == data.UniqueID)
            {
                haveData = true;
            }
        }
        if (!haveData)
        {
            int[] newArray = new int[dataArray.Length + 1];
            for (int i = 0; i < dataArray.Length; i++)
            {
                newArray[i] = dataArray[i];
            }
            newArray[dataArray.Length] = data.UniqueID;
            SaveUtilty.SetIntArray("GunSkillDataIDArray", newArray);
        }
        // Uses data.SkillID as given, unlike the loader, which derives it from WeaponID, so the
        // caller must have it set.
        int maxLevel = SkillConfig.Instance().getIntById(data.SkillID.ToString(), "skill_highestlevel");
        if (data.SkillLevel > maxLevel || data.SkillLevel <= 0)
        {
            data.SkillLevel = 1;
        }
        PlayerPrefs.SetInt("GunSkillDataLevel" + data.UniqueID, data.SkillLevel);
        PlayerPrefs.SetInt("GunSkillDataWeaponID" + data.UniqueID, data.WeaponID);
    }

#endregion

	#region -- 首次游戏
	/// <summary>
	/// 保存是否首次游戏
	/// </summary>
	/// <param name="_isFirstgame"></param>
	public void SaveFirstGame(ObscuredInt _isFirstgame)
	{
		PlayerPrefs.SetInt("Firstgame", _isFirstgame);
	}
	/// <summary>
	/// 读取是否首次游戏
	/// </summary>
	/// <returns></returns>
	public ObscuredInt LoadFirstGame()
	{
		return PlayerPrefs.GetInt("Firstgame");
	}
    
    /// <summary>
    /// 海鸥月卡保存
    /// </summary>
    /// <param name="Send500"></param>
    public void SaveSend500(int Send500)
    {
        PlayerPrefs.SetInt("Send500", Send500);
    }

    public int LoadSend500()
    {
        return PlayerPrefs.GetInt("Send500");
    }


	#endregion

	#region -- 版本判定
	/// <summary>
	/// Saves the game version.
	/// </summary>
	/// <param name="str">String.</param>
	public void saveGameVersion (string str)
	{
		PlayerPrefs.SetString ("GameVersion",str);
	}

	/// <summary>
	/// Loads the game version.
	/// </summary>
	/// <returns>The game version.</returns>
	public string loadGameVersion ()
	{
		return PlayerPrefs.GetString ("GameVersion");
	}

	/// <summary>
	/// Saves the old version.
	/// </summary>
	/// <param name="str">String.</param>
	public void SaveOldVersion (string str)
	{
		PlayerPrefs.SetString ("GameOldVersion",str);
	}

	/// <summary>
	/// Loads the old version.
	/// </summary>
	/// <returns>The old version.</returns>
	public string LoadOldVersion ()
	{
		return PlayerPrefs.GetString ("GameOldVersion");
	}
	/// <summary>
	/// Uses the old version config.
	/// </summary>
	/// <returns><c>true</c>, if old version config was used, <c>false</c> otherwise.</returns>
	/// <param name="oldv">Oldv.</param>
	public bool UseOldVersionCfg (string oldv)
	{
		// Looks up oldv in the VERSION_LIST table and returns true only when it is found with an
		// ID of 9 or less. An unknown version gives false; a row with ID 7 gives true, and ID 12
		// gives false.
		int oldVersionId = -1;
		var versionlist = ConfigManager.GetCsvData ("VERSION_LIST");
		string rowVersion = "-1";
		for (int i = 0; i < versionlist.num (); i++) {
			rowVersion = versionlist.get (i, "VERSION");
			if (rowVersion == oldv) {
				oldVersionId = versionlist.getInt (i, "ID");
				break;
			}
		}

		bool ret = false;
		if (oldVersionId != -1 && oldVersionId <= 9) {
			ret = true;
		}
		return ret;
	}
	/// <summary>
	/// Gets the ID of the version.
	/// </summary>
	/// <returns>The version I.</returns>
	/// <param name="version">Version.</param>
	public int GetVersionID (string version)
	{
		// Same lookup as UseOldVersionCfg, but returns the row's ID, or -1 when no row's VERSION
		// text is exactly equal to the argument.
		int versionId = -1;
		var versionlist = ConfigManager.GetCsvData ("VERSION_LIST");
		string rowVersion = "-1";
		for (int i = 0; i < versionlist.num (); i++) {
			rowVersion = versionlist.get (i, "VERSION");
			if (rowVersion == version) {
				versionId = versionlist.getInt (i, "ID");
				break;
			}
		}
		return versionId;
	}

	#endregion

	#region SignInManager

	/// <summary>
	/// Saves the sign in date.
	/// </summary>
	public void saveSignInDate ()
	{
		// Copies SignInManager's static fields one to one into keys named after them.
		// loadSignInDate reads them back into the same fields, and ClearSignInDate zeroes both
		// storage and memory.
		PlayerPrefs.SetInt ("m_lastYear", SignInManager.m_lastYear);
		PlayerPrefs.SetInt ("m_lastMonth", SignInManager.m_lastMonth);
		PlayerPrefs.SetInt ("m_lastDay", SignInManager.m_lastDay);
		PlayerPrefs.SetInt ("m_signDay", SignInManager.m_signDay);
		PlayerPrefs.SetInt ("m_isSignDay", SignInManager.m_isSignDay);
		PlayerPrefs.SetInt ("m_isDay2HaveWpn", SignInManager.m_isDay2HaveWpn);
		PlayerPrefs.SetInt ("m_isDay7HaveWpn", SignInManager.m_isDay7HaveWpn);
		PlayerPrefs.SetInt ("m_isDay3HaveModel", SignInManager.m_isDay3HaveModel);
	}
	/// <summary>
	/// Loads the sign in date.
	/// </summary>
	public void loadSignInDate ()
	{
		// Missing keys read as 0, which is the same state ClearSignInDate leaves.
		SignInManager.m_lastYear = PlayerPrefs.GetInt ("m_lastYear");
		SignInManager.m_lastMonth = PlayerPrefs.GetInt ("m_lastMonth");
		SignInManager.m_lastDay = PlayerPrefs.GetInt ("m_lastDay");
		SignInManager.m_signDay = PlayerPrefs.GetInt ("m_signDay");
		SignInManager.m_isSignDay = PlayerPrefs.GetInt ("m_isSignDay");
		SignInManager.m_isDay2HaveWpn = PlayerPrefs.GetInt ("m_isDay2HaveWpn");
		SignInManager.m_isDay7HaveWpn = PlayerPrefs.GetInt ("m_isDay7HaveWpn");
		SignInManager.m_isDay3HaveModel = PlayerPrefs.GetInt ("m_isDay3HaveModel");
	}
	/// <summary>
	/// Clears the sign in date.
	/// </summary>
	public void ClearSignInDate ()
	{
		PlayerPrefs.SetInt ("m_lastYear", 0);
		PlayerPrefs.SetInt ("m_lastMonth", 0);
		PlayerPrefs.SetInt ("m_lastDay", 0);
		PlayerPrefs.SetInt ("m_signDay", 0);
		PlayerPrefs.SetInt ("m_isSignDay", 0);
		PlayerPrefs.SetInt ("m_isDay2HaveWpn", 0);
		PlayerPrefs.SetInt ("m_isDay7HaveWpn", 0);
		PlayerPrefs.SetInt ("m_isDay3HaveModel", 0);
		
		SignInManager.m_lastYear = 0;
		SignInManager.m_lastMonth = 0;
		SignInManager.m_lastDay = 0;
		SignInManager.m_signDay = 0;
		SignInManager.m_isSignDay = 0;
		SignInManager.m_isDay2HaveWpn = 0;
		SignInManager.m_isDay7HaveWpn = 0;
		SignInManager.m_isDay3HaveModel = 0;
	}
	#endregion

	#region --新手引导
	/// <summary>
	/// 保存新手引导状态
	/// </summary>
	/// <param name="isGuide"></param>
	public void saveIsGuide (int isGuide)
	{
		PlayerPrefs.SetInt ("isGuide", isGuide);
	}
	/// <summary>
	/// 加载新手引导状态
	/// </summary>
	/// <returns></returns>
	public int loadIsGuide ()
	{
		return PlayerPrefs.GetInt ("isGuide");
	}
	#endregion

	#region --LuckBagManager数据
	/// <summary>
	/// Saves the luck bag.
	/// </summary>
	public void saveLuckBag ()
	{
		// Stores the count held by LuckBagManager; loadLuckBag pushes the stored value back, using
		// 0 when it is missing.
		PlayerPrefs.SetInt ("LuckBagNumber", LuckBagManager.getNumber ());
	}
	/// <summary>
	/// Loads the luck bag.
	/// </summary>
	public void loadLuckBag ()
	{
		LuckBagManager.setNumber (PlayerPrefs.GetInt ("LuckBagNumber"));
	}
	#endregion

	#region --RankingManager数据
	/// <summary>
	/// 保存玩家Id
	/// </summary>
	/// <param name="_idRanking"></param>
	public void saveIdRanking (string _idRanking)
	{
		PlayerPrefs.SetString ("m_id_ranking", _idRanking);
	}
	/// <summary>
	/// 读取玩家Id
	/// </summary>
	/// <returns></returns>
	public string loadIdRanking ()
	{
		// Passes null as the default value for a missing key.
		return PlayerPrefs.GetString ("m_id_ranking", null);
	}
	#endregion

	#region --玩家数据存取
	/// <summary>
	/// 玩家信息保存
	/// </summary>
	/// <param name="_data"></param>
	public void SavePlayerData (GameDefine.P_RoleData _data)
	{
		// Writes exactly five equipment slots, so m_equipID must have at least five entries.
		// LoadPlayerData always builds a five-slot array.
		PlayerPrefs.SetInt ("PlayerData_m_curExp", _data.m_curExp);
		PlayerPrefs.SetInt ("PlayerData_m_level", _data.m_level);
		PlayerPrefs.SetInt ("PlayerData_m_roleID", _data.m_roleID);
		PlayerPrefs.SetInt ("PlayerData_m_UniqueID", _data.m_UniqueID);

		PlayerPrefs.SetInt ("PlayerData_m_equipID0", _data.m_equipID [0]);
		PlayerPrefs.SetInt ("PlayerData_m_equipID1", _data.m_equipID [1]);
		PlayerPrefs.SetInt ("PlayerData_m_equipID2", _data.m_equipID [2]);
		PlayerPrefs.SetInt ("PlayerData_m_equipID3", _data.m_equipID [3]);
		PlayerPrefs.SetInt ("PlayerData_m_equipID4", _data.m_equipID [4]);
	}
	/// <summary>
	/// 读取玩家信息
	/// </summary>
	/// <returns></returns>
	public GameDefine.P_RoleData LoadPlayerData ()
	{
		// Every field reads 0 when its key is missing, so a fresh install yields an all-zero role
		// with five zero slots.
		P_RoleData _data = new P_RoleData ();
		_data.m_equipID = new ObscuredInt[5];
		_data.m_curExp = PlayerPrefs.GetInt ("PlayerData_m_curExp");
		_data.m_level = PlayerPrefs.GetInt ("PlayerData_m_level");
		_data.m_roleID = PlayerPrefs.GetInt ("PlayerData_m_roleID");
		_data.m_UniqueID = PlayerPrefs.GetInt ("PlayerData_m_UniqueID");

		_data.m_equipID [0] = PlayerPrefs.GetInt ("PlayerData_m_equipID0");
		_data.m_equipID [1] = PlayerPrefs.GetInt ("PlayerData_m_equipID1");
		_data.m_equipID [2] = PlayerPrefs.GetInt ("PlayerData_m_equipID2");
		_data.m_equipID [3] = PlayerPrefs.GetInt ("PlayerData_m_equipID3");
		_data.m_equipID [4] = PlayerPrefs.GetInt ("PlayerData_m_equipID4");

		return _data;
	}
	/// <summary>
	/// 武器信息保存
	/// </summary>
	/// <param name="_data"></param>
	public void SaveWeaponData (GameDefine.P_WeaponData[] _data)
	{
		// Fixed at three weapon slots, indexes 0 to 2, with the slot number as the key suffix. The
		// array must hold at least three entries.
		PlayerPrefs.SetInt ("WeaponData_m_weaponID0", _data [0].m_weaponID);
		PlayerPrefs.SetInt ("WeaponData_m_level0", _data [0].m_level);
		PlayerPrefs.SetInt ("WeaponData_m_weaponStar0", _data [0].m_weaponStar);

		PlayerPrefs.SetInt ("WeaponData_m_weaponID1", _data [1].m_weaponID);
		PlayerPrefs.SetInt ("WeaponData_m_level1", _data [1].m_level);
		PlayerPrefs.SetInt ("WeaponData_m_weaponStar1", _data [1].m_weaponStar);

		PlayerPrefs.SetInt ("WeaponData_m_weaponID2", _data [2].m_weaponID);
		PlayerPrefs.SetInt ("WeaponData_m_level2", _data [2].m_level);
		PlayerPrefs.SetInt ("WeaponData_m_weaponStar2", _data [2].m_weaponStar);
	}
	/// <summary>
	/// 读取武器信息
	/// </summary>
	/// <returns></returns>
	public GameDefine.P_WeaponData[] LoadWeapondata ()
	{
		// Always returns three slots filled from the slot-suffixed keys; missing keys read as 0.
		P_WeaponData[] _data = new P_WeaponData[3];
		_data [0].m_weaponID = PlayerPrefs.GetInt ("WeaponData_m_weaponID0");
		_data [0].m_level = PlayerPrefs.GetInt ("WeaponData_m_level0");
		_data [0].m_weaponStar = PlayerPrefs.GetInt ("WeaponData_m_weaponStar0");

		_data [1].m_weaponID = PlayerPrefs.GetInt ("WeaponData_m_weaponID1");
		_data [1].m_level = PlayerPrefs.GetInt ("WeaponData_m_level1");
		_data [1].m_weaponStar = PlayerPrefs.GetInt ("WeaponData_m_weaponStar1");
		
		_data [2].m_weaponID = PlayerPrefs.GetInt ("WeaponData_m_weaponID2");
		_data [2].m_level = PlayerPrefs.GetInt ("WeaponData_m_level2");
		_data [2].m_weaponStar = PlayerPrefs.GetInt ("WeaponData_m_weaponStar2");
		return _data;
	}
	/// <summary>
	/// 道具信息保存
	/// </summary>
	/// <param name="_data"></param>
	public void SaveItemData (GameDefine.P_ItemData[] _data)
	{
		// Item data uses the same fixed three-slot layout as weapon data, with an id and a count
		// per slot.
		PlayerPrefs.SetInt ("ItemData_m_itemID0", _data [0].m_itemID);
		PlayerPrefs.SetInt ("ItemData_m_itemNum0", _data [0].m_itemNum);

		PlayerPrefs.SetInt ("ItemData_m_itemID1", _data [1].m_itemID);
		PlayerPrefs.SetInt ("ItemData_m_itemNum1", _data [1].m_itemNum);

		PlayerPrefs.SetInt ("ItemData_m_itemID2", _data [2].m_itemID);
		PlayerPrefs.SetInt ("ItemData_m_itemNum2", _data [2].m_itemNum);
	}
	/// <summary>
	/// 读取道具信息
	/// </summary>
	/// <returns></returns>
	public GameDefine.P_ItemData[] LoadItemData ()
	{
		P_ItemData[] _data = new P_ItemData[3];
		_data [0].m_itemID = PlayerPrefs.GetInt ("ItemData_m_itemID0");
		_data [0].m_itemNum = PlayerPrefs.GetInt ("ItemData_m_itemNum0");

		_data [1].m_itemID = PlayerPrefs.GetInt ("ItemData_m_itemID1");
		_data [1].m_itemNum = PlayerPrefs.GetInt ("ItemData_m_itemNum1");

		_data [2].m_itemID = PlayerPrefs.GetInt ("ItemData_m_itemID2");
		_data [2].m_itemNum = PlayerPrefs.GetInt ("ItemData_m_itemNum2");
		return _data;
	}
	/// <summary>
	/// 玩家数据保存
	/// </summary>
	/// <param name="_data"></param>
	public void SavePlayerInfo (GameDefine.P_PlayerInfo _data)
	{
		// Diamonds and gold go through ObscuredPrefs, while the switches and touch sensitivity use
		// plain PlayerPrefs, so LoadPlayerInfo must read each through the same API. Booleans are
		// stored as 1 or 0.
		ObscuredPrefs.SetInt ("PlayerInfo_m_Diamonds", _data.m_Diamonds);
		ObscuredPrefs.SetInt ("PlayerInfo_m_GoldMoney", _data.m_GoldMoney);
		if (_data.m_IsEffectclose) {
			PlayerPrefs.SetInt ("PlayerInfo_m_IsEffectclose", 1);
		} else {
			PlayerPrefs.SetInt ("PlayerInfo_m_IsEffectclose", 0);
		}
		
		if (_data.m_IsMusicClose) {
			PlayerPrefs.SetInt ("PlayerInfo_m_IsMusicClose", 1);
		} else {
			PlayerPrefs.SetInt ("PlayerInfo_m_IsMusicClose", 0);
		}
		
		if (_data.m_IsPopBuyUI) {
			PlayerPrefs.SetInt ("PlayerInfo_m_IsPopBuyUI", 1);
		} else {
			PlayerPrefs.SetInt ("PlayerInfo_m_IsPopBuyUI", 0);
		}
		
		PlayerPrefs.SetInt ("PlayerInfo_m_TouchSen", _data.m_TouchSen);
		
	}
	/// <summary>
	/// 读取玩家数据
	/// </summary>
	/// <returns></returns>
	public GameDefine.P_PlayerInfo LoadPlayerInfo ()
	{
		P_PlayerInfo _data = new P_PlayerInfo ();
		_data.m_Diamonds = ObscuredPrefs.GetInt ("PlayerInfo_m_Diamonds");
		_data.m_GoldMoney = ObscuredPrefs.GetInt ("PlayerInfo_m_GoldMoney");
		_data.m_TouchSen = PlayerPrefs.GetInt ("PlayerInfo_m_TouchSen");
		// Only a stored 1 means true, so a missing key leaves effects, music and the buy pop-up
		// flag false.
		if (PlayerPrefs.GetInt ("PlayerInfo_m_IsEffectclose") == 1) {
			_data.m_IsEffectclose = true;
		} else {
			_data.m_IsEffectclose = false;
		}
		
		if (PlayerPrefs.GetInt ("PlayerInfo_m_IsMusicClose") == 1) {
			_data.m_IsMusicClose = true;
		} else {
			_data.m_IsMusicClose = false;
		}
		
		if (PlayerPrefs.GetInt ("PlayerInfo_m_IsPopBuyUI") == 1) {
			_data.m_IsPopBuyUI = true;
		} else {
			_data.m_IsPopBuyUI = false;
		}
		
		return _data;
	}
	/// <summary>
	/// 游戏参数的保存
	/// </summary>
	/// <param name="_data"></param>
	public void SaveGameData (GameDefine.P_GameData _data)
	{
		// Four counters are written as given; LoadGameData returns them with 0 for missing keys.
		PlayerPrefs.SetInt ("GameData_m_HeadShootNum", _data.m_HeadShootNum);
		PlayerPrefs.SetInt ("GameData_m_KillNum", _data.m_KillNum);
		PlayerPrefs.SetInt ("GameData_m_level_no_d", _data.m_level_no_d);
		PlayerPrefs.SetInt ("GameData_m_level_no_s", _data.m_level_no_s);

	}
	/// <summary>
	/// 读取游戏参数的保存
	/// </summary>
	/// <returns>The game data.</returns>
	public GameDefine.P_GameData LoadGameData ()
	{
		return new GameDefine.P_GameData ()
		{
			m_HeadShootNum = PlayerPrefs.GetInt ("GameData_m_HeadShootNum"),
			m_KillNum = PlayerPrefs.GetInt ("GameData_m_KillNum"),
			m_level_no_d = PlayerPrefs.GetInt ("GameData_m_level_no_d"),
			m_level_no_s = PlayerPrefs.GetInt ("GameData_m_level_no_s")
		};
	}


	/// <summary>
	/// 保存普通闯关关卡状态
	/// </summary>
	/// <param name="level">Level.</param>
	/// <param name="status">Status.</param>
	public void saveLevelStatus (ObscuredInt level, ObscuredInt status)
	{
		// Loads progress first if nothing is in memory, because SetModeLevel indexes ModeGroup
		// directly. level is 1-based.
		if (ModeGroup == null) {
			LoadModeData ();
		}
		SaveManager.Instance.SetModeLevel (EN_MODETYPE.E_Adventure, level, status);
	}
	/// <summary>
	/// 读取普通闯关关卡状态
	/// </summary>
	/// <returns>The level status.</returns>
	public int[] loadLevelStatus ()
	{
		if (ModeGroup == null) {
			LoadModeData ();
		}
		// Returns the live array held in ModeGroup, not a copy. Writes into it change memory but
		// are only stored by a later SaveModeData.
		return ModeGroup [(int)EN_MODETYPE.E_Adventure].LevelStates;
	}
	/// <summary>
	/// Gets the general max pass level.
	/// </summary>
	/// <returns>The general max pass level.</returns>
	public int getGeneralMaxPassLevel ()
	{
		// Scans adventure indexes 39 down to 0 and returns the highest 1-based level whose state
		// is complete, or 0 when none is. If index 12 is the last complete slot, the result is 13.
		// Slots above index 39 are not looked at.
		int level = 0;
		int[] stateArray = loadLevelStatus ();
		for (int i=39; i>=0; i--) {
			if (stateArray [i] == (int)LevelStatus.complete) {
				level = i + 1;
				break;
			}
		}
		return level;
	}
	/// <summary>
	/// Gets the general max level.
	/// </summary>
	/// <returns>The general max level.</returns>
	public int getGeneralMaxLevel ()
	{
		// Same scan over indexes 0..39, but any state other than lock_ counts, giving the highest
		// reached 1-based level.
		int level = 0;
		int[] stateArray = loadLevelStatus ();
		for (int i=39; i>=0; i--) {
			if (stateArray [i] != (int)LevelStatus.lock_) {
				level = i + 1;
				break;
			}
		}
		return level;
	}
	/// <summary>
	/// Gets the difficult max pass level.
	/// </summary>
	/// <returns>The difficult max pass level.</returns>
	public int getDifficultMaxPassLevel ()
	{
		// Covers indexes 40..79 and rebases the result to 1, so a complete index 45 gives 6. The
		// adventure array needs at least 80 entries.
		int level = 0;
		int[] stateArray = loadLevelStatus ();
		for (int i=79; i>=40; i--) {
			if (stateArray [i] == (int)LevelStatus.complete) {
				level = i + 1 - 40;
				break;
			}
		}
		return level;
	}
	/// <summary>
	/// 获取当前历练模式经过的关卡数
	/// </summary>
	/// <returns>The difficult max level.</returns>
	public int getDifficultMaxLevel ()
	{
		// Same 40..79 range as getDifficultMaxPassLevel, but counting any state other than lock_.
		int level = 0;
		int[] stateArray = loadLevelStatus ();
		for (int i=79; i>=40; i--) {
			if (stateArray [i] != (int)LevelStatus.lock_) {
				level = i + 1 - 40;
				break;
			}
		}
		return level;
	}
	/// <summary>
	/// Gets the line level max level.
	/// </summary>
	/// <returns>The line level max level.</returns>
	public int getLineLevelMaxLevel ()
	{
		// Searches 119 down to 0 in six bands of 20 and returns the zero-based index of the
		// highest non-locked slot, unlike the helpers above, which return 1-based levels. A
		// highest open slot at index 83 returns 83, and with nothing unlocked the result is also
		// 0. The array needs 120 entries.
		int level = 0;
		int[] stateArray = loadLevelStatus ();
		for (int i=119; i>=100; i--) {
			if (stateArray [i] != (int)LevelStatus.lock_) {
				level = i;
				return level;
			}
		}
		for (int i=99; i>=80; i--) {
			if (stateArray [i] != (int)LevelStatus.lock_) {
				level = i;
				return level;
			}
		}
		for (int i=79; i>=60; i--) {
			if (stateArray [i] != (int)LevelStatus.lock_) {
				level = i;
				return level;
			}
		}
		for (int i=59; i>=40; i--) {
			if (stateArray [i] != (int)LevelStatus.lock_) {
				level = i;
				return level;
			}
		}
		for (int i=39; i>=20; i--) {
			if (stateArray [i] != (int)LevelStatus.lock_) {
				level = i;
				return level;
			}
		}
		for (int i=19; i>=0; i--) {
			if (stateArray [i] != (int)LevelStatus.lock_) {
				level = i;
				return level;
			}
		}
		return level;
	}

	/// <summary>
	/// Gets the max level.
	/// </summary>
	/// <returns>The max level.</returns>
	public int GetMaxLevel ()
	{
		if (ModeGroup == null) {
			LoadModeData ();
		}
		// Makes sure ModeGroup is loaded, then asks the adventure entry's ModeData for its unlock
		// level.
		return ModeGroup [(int)EN_MODETYPE.E_Adventure].GetUnlockLevel ();
	}

	/// <summary>
	/// Loads the level status for level.
	/// </summary>
	/// <returns>The level status for level.</returns>
	/// <param name="level">Level.</param>
	public ObscuredInt loadLevelStatusForLevel (ObscuredInt level)
	{
		if (ModeGroup == null) {
			LoadModeData ();
		}
		// A level of 0 is treated as level 1, so it reads index 0 instead of throwing. Other
		// levels are 1-based.
		if (level == 0) {
			level = 1;
		}
		return ModeGroup [(int)EN_MODETYPE.E_Adventure].LevelStates [level - 1];
	}
	/// <summary>
	/// 保存普通闯关关卡通过星级
	/// </summary>
	/// <param name="level">Level.</param>
	/// <param name="starCount">Star count.</param>
	public void saveLevelStar (ObscuredInt level, ObscuredInt starCount)
	{
		if (ModeGroup == null) {
			LoadModeData ();
		}
		SaveManager.Instance.SetModeStar (EN_MODETYPE.E_Adventure, level, starCount);
	}
	/// <summary>
	/// 读取普通闯关关卡通过星级
	/// </summary>
	/// <returns>The level star.</returns>
	public int[] loadLevelStar ()
	{
		if (ModeGroup == null) {
			LoadModeData ();
		}
		return ModeGroup [(int)EN_MODETYPE.E_Adventure].LevelStars;
	}
	/// <summary>
	/// Loads the level star for level.
	/// </summary>
	/// <returns>The level star for level.</returns>
	/// <param name="level">Level.</param>
	public int loadLevelStarForLevel (ObscuredInt level)
	{
		if (ModeGroup == null) {
			LoadModeData ();
		}
		// 1-based like loadLevelStatusForLevel, but without the 0 guard, so level 0 throws.
		return ModeGroup [(int)EN_MODETYPE.E_Adventure].LevelStars [level - 1];
	}

	/// <summary>
	/// Alls the get star count.
	/// </summary>
	/// <returns>The get star count.</returns>
	public int GetAllStarCount ()
	{
		int starCount = 0;
		int[] starArray = loadLevelStar ();
		// Sums the first m_maxLevelCount adventure star entries. Three levels at 3, 2 and 1 stars
		// with the rest at 0 give 6.
		for (int i=0; i<m_maxLevelCount; i++) {
			starCount += starArray [i];
		}
		return starCount;
	}

	/// <summary>
	/// 保存宝箱领取状态
	/// </summary>
	/// <param name="level">Level.</param>
	/// <param name="state">State.</param>
	public void saveLevelBox (ObscuredInt level, ObscuredInt state)
	{
		if (ModeGroup == null) {
			LoadModeData ();
		}
		SaveManager.Instance.SetModeBox (EN_MODETYPE.E_Adventure, level, state);
	}
	/// <summary>
	/// Loads the level box.
	/// </summary>
	/// <returns>The level box.</returns>
	public int[] loadLevelBox ()
	{
		if (ModeGroup == null) {
			LoadModeData ();
		}
		return ModeGroup [(int)EN_MODETYPE.E_Adventure].LevelBoxes;
	}

	/// <summary>
	/// 保存引导状态
	/// </summary>
	/// <param name="type">Type.</param>
	/// <param name="guideStep">Guide step.</param>
	public void saveGuide (ObscuredInt type, ObscuredInt guideStep)
	{
		
	}
	/// <summary>
	/// 读取引导状态
	/// </summary>
	/// <param name="type">Type.</param>
	/// <returns>The guide.</returns>
	public int loadGuide (ObscuredInt type)
	{
			return 1;
	}
	/// <summary>
	/// 重置所有数据
	/// </summary>
	public void ClearAllData ()
	{
		// Removes every PlayerPrefs key. In-memory copies such as ModeGroup, GoldenTimesDict and
		// the online-reward arrays keep their values until they are reloaded.
		PlayerPrefs.DeleteAll ();
	}
	/// <summary>
	/// 清除重载武器数据
	/// </summary>
	public void loadWeaponData ()
	{
	    // Rebuilds WeaponDataManager.m_parts from scratch. Only wpnConfig rows whose wpn_ID text
	    // is at most four characters long become entries, in table order.
	    List<int> weaponUniteIDs = new List<int>();
        for (var i = 0; i < wpnConfig.Instance().num(); i++)
        {
            string weaponUniteID = wpnConfig.Instance().get(i, "wpn_ID");
            if (weaponUniteID.Length <= 4)
            {
                weaponUniteIDs.Add(int.Parse(weaponUniteID));
            }
        }
	    int lenNum = weaponUniteIDs.Count;
		WeaponDataManager.instance.m_parts = new WeaponDataManager.ST_SAVEPARTS[lenNum];
		for (ObscuredInt i=0; i<lenNum; i++) {
			// Each entry has WEAPONPARTALLNUM part levels and a unite count of 1, which is part of
			// every key below.
			WeaponDataManager.instance.m_parts [i].m_count = WeaponDataManager.WEAPONPARTALLNUM;
			WeaponDataManager.instance.m_parts [i].m_weaponUniteCount = 1;
			WeaponDataManager.instance.m_parts [i].m_weaponUniteID = weaponUniteIDs[i];
			WeaponDataManager.instance.m_parts [i].m_level = new ObscuredInt[WeaponDataManager.instance.m_parts [i].m_count];
			float _totalLevel = 0;
			for (int j=0; j<WeaponDataManager.instance.m_parts [i].m_count; j++) {
				// Part j's key is the unite id, the unite count and j run together as text; for
				// example, unite 1101 and part 2 give 110112. A missing key defaults to unite*1000
				// + (j+1)*100 + 1, e.g. 1101301, whose last two digits give level 1. Only those
				// last two digits are summed.
				WeaponDataManager.instance.m_parts [i].m_level [j] = PlayerPrefs.GetInt (WeaponDataManager.instance.m_parts [i].m_weaponUniteID.ToString () + WeaponDataManager.instance.m_parts [i].m_weaponUniteCount.ToString () + j.ToString (), WeaponDataManager.instance.m_parts [i].m_weaponUniteID * 1000 + ((j + 1) * 100) + 1);
				_totalLevel += WeaponDataManager.instance.m_parts [i].m_level [j] % 100;
			}
			// The default gun level is the mean part level rounded up. Parts ending in 02, 03 and
			// 03 sum to 8, and with three parts that is 8/3 rounded up to 3. A stored GunLevel key
			// overrides this default.
			ObscuredInt _gunLevel = Mathf.CeilToInt (_totalLevel / WeaponDataManager.WEAPONPARTALLNUM);
			WeaponDataManager.instance.m_parts [i].m_gunLevel = PlayerPrefs.GetInt (WeaponDataManager.instance.m_parts [i].m_weaponUniteID.ToString () + WeaponDataManager.instance.m_parts [i].m_weaponUniteCount.ToString () + "GunLevel", _gunLevel);
		}
		
		// Once the parts exist, the manager loads its own data, and then both savers run so that
		// defaulted values are written to storage.
		WeaponDataManager.instance.loadWeaponData ();
		
		saveWeaponLevel ();
		saveWeaponLock ();
	}
	/// <summary>
	/// 存储武器部件等级
	/// </summary>
	public void saveWeaponLevel ()
	{
		// Overwrites the weaponLevel int array with WEAPONALLNUM zeros, then writes each part
		// level and gun level under the keys loadWeaponData reads.
		int[] weaponHave = new int[WeaponDataManager.WEAPONALLNUM];
		SaveUtilty.SetIntArray ("weaponLevel", weaponHave);
		for (int i=0; i<WeaponDataManager.instance.m_parts.Length; i++) {
			for (int j=0; j<WeaponDataManager.instance.m_parts [i].m_count; j++) {
				PlayerPrefs.SetInt (WeaponDataManager.instance.m_parts [i].m_weaponUniteID.ToString () + WeaponDataManager.instance.m_parts [i].m_weaponUniteCount.ToString () + j.ToString (), WeaponDataManager.instance.m_parts [i].m_level [j]);
			}
			PlayerPrefs.SetInt (WeaponDataManager.instance.m_parts [i].m_weaponUniteID.ToString () + WeaponDataManager.instance.m_parts [i].m_weaponUniteCount.ToString () + "GunLevel", WeaponDataManager.instance.m_parts [i].m_gunLevel);
		}
	}
	/// <summary>
	/// 存储武器锁定等级
	/// </summary>
	public void saveWeaponLock ()
	{
		WeaponDataManager.instance.saveWeaponData ();
	}
	#endregion

	#region --关数据
	/// <summary>
	/// Saves the new bie present.
	/// </summary>
	public static void saveNewBiePresent ()
	{
		// Stored as the text of true. loadNewBiePresent splits on | and parses only the first
		// piece with Convert.ToBoolean.
		bool isBuy = true;
		PlayerPrefs.SetString ("isBuyNewbiePresent", isBuy.ToString ());
		
 
	}
	/// <summary>
	/// Loads the new bie present.
	/// </summary>
	/// <returns><c>true</c>, if new bie present was loaded, <c>false</c> otherwise.</returns>
	public static bool loadNewBiePresent ()
	{
		bool _isBuy = false;
		
		// A missing key gives an empty string, whose split yields one empty piece, read as not
		// bought.
		var _tempBuyInfo = PlayerPrefs.GetString ("isBuyNewbiePresent").Split ('|');
		if (_tempBuyInfo [0] == string.Empty) {
			_isBuy = false;
		} else {
			_isBuy = System.Convert.ToBoolean (_tempBuyInfo [0]);
		}
		return _isBuy;
	}
	/// <summary>
	/// Saves the VIP present.
	/// </summary>
	public static void saveVIPPresent ()
	{
		bool isBuy = true;
		PlayerPrefs.SetString ("isBuyVip", isBuy.ToString ());
		// Also updates VipManage in memory, so the flag takes effect without a reload.
		VipManage.GetInstance ().SetIsBuyVip (true);
	}
	/// <summary>
	/// Loads the VIP present.
	/// </summary>
	/// <returns><c>true</c>, if VIP present was loaded, <c>false</c> otherwise.</returns>
	public static bool loadVIPPresent ()
	{
		bool _isBuy = false;
		
		var _tempBuyInfo = PlayerPrefs.GetString ("isBuyVip").Split ('|');
		if (_tempBuyInfo [0] == string.Empty) {
			_isBuy = false;
		} else {
			_isBuy = System.Convert.ToBoolean (_tempBuyInfo [0]);
		}
		return _isBuy;
	}
	/// <summary>
	/// Saves the fail number.
	/// </summary>
	public static void saveFailNum ()
	{
		int _num = 0;
		// Counts are stored as decimal text rather than ints: read, add one, write back. The
		// success counter below works the same way.
		_num = (int)loadFailNum ();
		_num++;//加1操作
		PlayerPrefs.SetString ("gameFailNum", _num.ToString ());
	}
	/// <summary>
	/// Loads the fail number.
	/// </summary>
	/// <returns>The fail number.</returns>
	public static ObscuredInt loadFailNum ()
	{
		var _numInfoF = PlayerPrefs.GetString ("gameFailNum").Split ('|');
		// Empty or missing text reads as 0. Otherwise the first |-separated piece must be a valid
		// int, or Convert.ToInt32 throws.
		if (_numInfoF [0] == string.Empty) {
			return 0;
		}
		return System.Convert.ToInt32 (_numInfoF [0]);
	}
	/// <summary>
	/// Saves the success number.
	/// </summary>
	public static void saveSuccessNum ()
	{
		int _num = 0;
		_num = (int)loadSuccessNum ();
		_num++;//加1操作
		PlayerPrefs.SetString ("gameSuccessNum", _num.ToString ());
	}
	/// <summary>
	/// Loads the success number.
	/// </summary>
	/// <returns>The success number.</returns>
	public static ObscuredInt loadSuccessNum ()
	{
		var _numInfoS = PlayerPrefs.GetString ("gameSuccessNum").Split ('|');
		if (_numInfoS [0] == string.Empty) {
			return 0;
		}
		return System.Convert.ToInt32 (_numInfoS [0]);
	}
	/// <summary>
	/// Saves the commbo number.
	/// </summary>
	/// <param name="maxComboCount">Max combo count.</param>
	public static void saveCommboNum (int maxComboCount)
	{
		// Keeps only the best combo: the stored value is replaced only when maxComboCount is
		// larger, so a stored 12 and an input of 9 leave 12.
		int _num = loadCommboNum ();
		if (_num < maxComboCount) {
			_num = maxComboCount;
			PlayerPrefs.SetString ("gameCommboNum", _num.ToString ());
		}
	}
	/// <summary>
	/// Loads the commbo number.
	/// </summary>
	/// <returns>The commbo number.</returns>
	public static int loadCommboNum ()
	{
		var _numInfoC = PlayerPrefs.GetString ("gameCommboNum").Split ('|');
		if (_numInfoC [0] == string.Empty) {
			return 0;
		}
		return System.Convert.ToInt32 (_numInfoC [0]);
	}

	/// <summary>
	/// Checks the today day of year.
	/// </summary>
	public void checkTodayDayOfYear ()
	{
		DateTime dateTime = DateTime.Now;
		// Encodes today as year*10000 plus the day of the year. The day part never reaches 10000,
		// so any later calendar day gives a larger number.
		int dayOfYearNow = dateTime.DayOfYear + DateTime.Now.Year * 10000;
		int dayOfYearSave = PlayerPrefs.GetInt ("FPSnowdayOfYear");
		// Only a larger value clears the daily counters and the mission dailies and stores the new
		// day, so this happens once per day. A clock moved backwards clears nothing.
		if (dayOfYearNow > dayOfYearSave) {
			PlayerPrefs.SetInt ("FPSnowdayOfYear", dayOfYearNow);
			clearDailyData ();
			//清除每日任務數據
			MissionManager.Instance.ClearDailyAwardData ();
			MissionManager.Instance.ClearDailyIstartData ();
		}
	}

	/// <summary>
	/// Gets the today day of year.
	/// </summary>
	/// <returns>The today day of year.</returns>
	public int getTodayDayOfYear ()
	{
		return PlayerPrefs.GetInt ("FPSnowdayOfYear");
	}
	/// <summary>
	/// Loads the daily data by type.
	/// </summary>
	/// <returns>The daily data by type.</returns>
	/// <param name="type">Type.</param>
	public int loadDailyDataByType (DailyDataType type)
	{
		// Keys are dailyData followed by the numeric enum value; a type whose value is 3 uses
		// dailyData3.
		return PlayerPrefs.GetInt (string.Format ("{0}{1}", "dailyData", (int)type));
	}
	/// <summary>
	/// Adds the daily data by type.
	/// </summary>
	/// <param name="type">Type.</param>
	/// <param name="count">Count.</param>
	public void addDailyDataByType (DailyDataType type, int count)
	{
		int _num = 0;
		_num = loadDailyDataByType (type);
		_num += count;
		PlayerPrefs.SetInt (string.Format ("{0}{1}", "dailyData", (int)type), _num);
	}
	/// <summary>
	/// Clears the daily data.
	/// </summary>
	public void clearDailyData ()
	{
		// Zeroes dailyData1 through dailyData(failed), so daily types must take values from 1 up
		// to failed to be cleared.
		for (ObscuredInt i=1; i<(int)(DailyDataType.failed) + 1; i++) {
			string dataStr = string.Format ("{0}{1}", "dailyData", i);
			PlayerPrefs.SetInt (dataStr, 0);
		}
	}

	/// <summary>
	/// 激活码
	/// </summary>
	public bool IsHaveCdKeyInDB (string curCdKey)
	{
		// Linear, case-sensitive scan of every stored key using string.Equals.
		bool ret = false;
		string[] keys = SaveUtilty.GetStringArray ("CdKeyArray");
		foreach (string temp in keys) {
			if (temp.Equals (curCdKey)) {
				ret = true;
				break;
			}
		}
		return ret;
	}
	/// <summary>
	/// Saves the cd key in DB.
	/// </summary>
	/// <param name="curCdKey">Current cd key.</param>
	public void SaveCdKeyInDB (string curCdKey)
	{
		// Appends to the end of CdKeyArray without checking for an existing entry, so a key saved
		// twice is stored twice.
		string[] keys = SaveUtilty.GetStringArray ("CdKeyArray");
		int num = keys.Length;
		string[] newKeys = new string[num + 1];
		for (int i=0; i<num; i++) {
			newKeys [i] = keys [i];
		}
		newKeys [num] = curCdKey;
		SaveUtilty.SetStringArray ("CdKeyArray", newKeys);
	}
	/// <summary>
	/// Adds the weapon up number.天梯战需求，提升数
	/// </summary>
	/// <param name="num">Number.</param>
	public void addWeaponUpNum (int num)
	{
		// Read, add, write of a running total. equipUpNum below follows the same pattern, and
		// SetEquipUpNum overwrites it instead.
		int _num = loadWeaponUpNum ();
		_num += num;
		PlayerPrefs.SetInt ("weaponUpNum", _num);
	}
	/// <summary>
	/// Loads the weapon up number.
	/// </summary>
	/// <returns>The weapon up number.</returns>
	public int loadWeaponUpNum ()
	{
		return PlayerPrefs.GetInt ("weaponUpNum");
	}

	/// <summary>
	/// 加装备提升数
	/// </summary>
	/// <param name="num"></param>
	public void addEquipUpNum (int num)
	{
		int _num = loadEquipUpNum ();
		_num += num;
		PlayerPrefs.SetInt ("equipUpNum", _num);
	}

	public void SetEquipUpNum (int num)
	{
		PlayerPrefs.SetInt ("equipUpNum", num);
	}

	/// <summary>
	/// 装备提升数
	/// </summary>
	/// <returns></returns>
	public int loadEquipUpNum ()
	{
		return PlayerPrefs.GetInt ("equipUpNum");
	}

	/// <summary>
	/// Saves the mission award data by identifier.
	/// </summary>
	/// <param name="id">Identifier.</param>
	/// <param name="isGet">If set to <c>true</c> is get.</param>
	public void saveMissionAwardDataById (int id, bool isGet)
	{
		// Booleans are stored as 1 or 0 under missionIsGet followed by the id; only 1 reads back
		// as true. The missionIsStart pair below uses the same scheme.
		int _num = isGet ? 1 : 0;
		PlayerPrefs.SetInt (string.Format ("{0}{1}", "missionIsGet", id.ToString ()), _num);
	}

	/// <summary>
	/// Gets the mission award data by identifier.
	/// </summary>
	/// <returns><c>true</c>, if mission award data by identifier was gotten, <c>false</c> otherwise.</returns>
	/// <param name="id">Identifier.</param>
	public bool getMissionAwardDataById (int id)
	{
		int tempNum = PlayerPrefs.GetInt (string.Format ("{0}{1}", "missionIsGet", id.ToString ()));
		return tempNum == 1;
	}

	/// <summary>
	/// 儲存每日任務是否開啟
	/// </summary>
	/// <param name="id">每日任務編號.</param>
	/// <param name="isStart">是否領獎.</param>
	public void saveMissionIsStartById (int id, bool isStart)
	{
		int _num = isStart ? 1 : 0;
		PlayerPrefs.SetInt (string.Format ("{0}{1}", "missionIsStart", id.ToString ()), _num);
	}
	/// <summary>
	/// 獲取每日任務是否開啟
	/// </summary>
	/// <param name="id"></param>
	/// <returns></returns>
	public bool getMissionIsStartById (int id)
	{
		int tempNum = PlayerPrefs.GetInt (string.Format ("{0}{1}", "missionIsStart", id.ToString ()));
		return tempNum == 1;
	}

	#region 储存日期
	private void SaveDate (string key, DateTime dateTime)
	{
		// Packs the date as a decimal yyyymmdd number: year Y, month M and day D become Y*10000 +
		// M*100 + D. The time of day is dropped.
		int date = dateTime.Year * 10000 + dateTime.Month * 100 + dateTime.Day;
		PlayerPrefs.SetInt (key, date);
	}

	private DateTime GetDate (string key)
	{
		int date = PlayerPrefs.GetInt (key);
		DateTime saveDateTime = new DateTime ();
		// Splits the number back into year, month and day by division. 0, meaning never saved,
		// gives the Unix epoch date.
		if (date != 0) {
			int year = date / 10000;
			int month = (date - year * 10000) / 100;
			int day = date - year * 10000 - month * 100;
			saveDateTime = new DateTime (year, month, day);
		} else {
			saveDateTime = new DateTime (1970, 1, 1);
		}
		return saveDateTime;
	}
	#endregion

	/// <summary>
	/// 储存最后一次领取VIP周末福利时间
	/// </summary>
	/// <param name="dateTime"></param>
	public void saveLastGetVipAwardDate (DateTime dateTime)
	{
		SaveDate ("lastGetVipAwardDate", dateTime);
	}

	/// <summary>
	/// 读取最后一次领取VIP周末福利时间
	/// </summary>
	/// <returns></returns>
	public DateTime getLastGetVipAwardDate ()
	{
		return GetDate ("lastGetVipAwardDate");
	}

	/// <summary>
	/// 储存最后一次领取新手8日首冲福利时间
	/// </summary>
	/// <param name="dateTime"></param>
	public void SaveLastLogin1AwardDate (DateTime dateTime)
	{
		SaveDate ("LastLogin1AwardDate", dateTime);
	}
	/// <summary>
	/// 读取最后一次领取新手8日首冲福利时间
	/// </summary>
	/// <returns></returns>
	public DateTime GetLastLogin1AwardDate ()
	{
		return GetDate ("LastLogin1AwardDate");
	}

	/// <summary>
	/// Saves the max scroll level.
	/// </summary>
	/// <param name="s">S.</param>
	/// <param name="i">十万位数表示旋涡关卡 万位数表示清理模式 百十个位表示无限模式.</param>
	public void SaveMaxScrollLevel (string s, int i)
	{
		//十万位数表示旋涡关卡 万位数表示清理模式 百十个位表示无限模式
		int maxLevel = Mathf.Max (i, GetMaxScrollLevel (s));
		// The maxLevel computed above never lowers the stored level. The score details are
		// refreshed first without upload, and SaveMaxScrollLevelScore only acts for the
		// maxInfinite key.
		SaveMaxScrollLevelScore (s, false);
		PlayerPrefs.SetInt (s, maxLevel);
	}

	public int GetMaxScrollLevel (string s)
	{
		return PlayerPrefs.GetInt (s, 0);
	}

	public void SaveMaxScrollLevelScore (string s, bool needUpload)
	{
		// Only the maxInfinite key has score details. A run is recorded when its score is at least
		// the stored one, so a stored 500 and a current 620 store 620; a lower score leaves all
		// details unchanged. The two Max calls leave the current score, floored at 0.
		if (s.Equals ("maxInfinite")) {
			int last = GetMaxScrollLevelScore (s);
			int cur = GlobalLevelData.Instance.GetEndLessScore ();
			if (last <= cur) {
				last = Mathf.Max (last, cur);
				last = Mathf.Max (0, last);
				SetMaxScrollLevelScore (s, last);
				// Fight time is whole seconds since DataReportManager's GameBeginTime, truncated.
				// Wave numbers are stored 1-based by adding 1 to the level-data counters.
				int _endTime = (int)(Time.time - DataReportManager.instance.GameBeginTime);
				SetFightTime (s, _endTime);
				int startWave = (int)GlobalLevelData.Instance.START_LEVEL + 1;
				SetStarTwaveNum (s, startWave);
				int curWave = (int)GlobalLevelData.Instance.GetScrollLevelCount () + 1;
				SetCurTwaveNum (s, curWave);
				// Upload happens only when it was requested, the march feature is unlocked and in
				// progress, and the player has a nickname. The local record is saved either way.
				if (needUpload && MarchManager.Instance.m_isMarchunlock && MarchManager.Instance.m_isMarchProcess && !string.IsNullOrEmpty (RankManager.Instance.PlayerRankData.m_nikeName)) {
					MarchManager.Instance.AutoCommitScore (startWave, curWave, _endTime, last);
				}
			}
		}
	}

	public int GetMaxScrollLevelScore (string s)
	{
		return PlayerPrefs.GetInt (s + "_onescore", 0);
	}

	public void SetMaxScrollLevelScore (string s, int score)
	{
		PlayerPrefs.SetInt (s + "_onescore", score);
	}

	public int GetFightTimee (string s)
	{
		return PlayerPrefs.GetInt (s + "_endtime", 0);
	}

	public void SetFightTime (string s, int t)
	{
		PlayerPrefs.SetInt (s + "_endtime", t);
	}

	public int GetStarTwaveNum (string s)
	{
		// The wave keys default to 1, matching the 1-based values SaveMaxScrollLevelScore writes.
		return PlayerPrefs.GetInt (s + "_startlevel", 1);
	}

	public void SetStarTwaveNum (string s, int t)
	{
		PlayerPrefs.SetInt (s + "_startlevel", t);
	}

	public int GetCurTwaveNum (string s)
	{
		return PlayerPrefs.GetInt (s + "_wave", 1);
	}

	public void SetCurTwaveNum (string s, int t)
	{
		PlayerPrefs.SetInt (s + "_wave", t);
	}

	public int GetPlayCounts (string s)
	{
		return PlayerPrefs.GetInt (s + "_playCounts", 0);
	}

	public void SavePlayCounts (string s)
	{
		// Read, add one, write; each key s keeps its own play count.
		int last = GetPlayCounts (s);
		last = last + 1;
		PlayerPrefs.SetInt (s + "_playCounts", last);
	}
	
	public int GetJumpInfinite (int i)
	{
		// Rounds down to a multiple of 5 by integer division and floors the result at 0. For
		// example, 23 gives 20, 4 gives 0, and -7 gives -5 and then 0.
		return Mathf.Max (0, i / 5 * 5);
	}
	
	public int GetPayTime ()
	{
		int i = PlayerPrefs.GetInt ("PayTime", 0);
		return i;
	}

	public void SavePayTime ()
	{
		int i = GetPayTime ();
		PlayerPrefs.SetInt ("PayTime", i + 1);
	}

	public int GetLevelMode ()
	{
		return PlayerPrefs.GetInt ("LevelMode");
	}

	public void SaveLevelMode (int _mode)
	{
		PlayerPrefs.SetInt ("LevelMode", _mode);
	}

	public void SaveAttMonthDay ()
	{
		// Stores today's short date text in the current culture. IsAttToday compares against the
		// same format, so a culture change between calls reads as a different day.
		string _str = DateTime.Now.ToShortDateString ();
		PlayerPrefs.SetString ("AttMonthDay", _str);
        vp_GlobalEvent.Send(EventName.ATTENDMONTHDAY);
	}

	public bool IsAttToday ()
	{
		string _str = DateTime.Now.ToShortDateString ();
		string _temp = PlayerPrefs.GetString ("AttMonthDay", string.Empty);
		// True only when the stored text exactly equals today's short date string. A missing key
		// is empty and never matches.
		return _str == _temp;
	}

    public void SetSignInToday()
    {
        // Uses its own key, but sends the same ATTENDMONTHDAY event as SaveAttMonthDay;
        // GetSignInToday does the same string comparison against this key.
        string _str = DateTime.Now.ToShortDateString();
        PlayerPrefs.SetString("HasSignedInToday", _str);
        vp_GlobalEvent.Send(EventName.ATTENDMONTHDAY);
    }

    public ObscuredBool GetSignInToday()
	{
        string _str = DateTime.Now.ToShortDateString();
        string _temp = PlayerPrefs.GetString("HasSignedInToday", string.Empty);
		return _str == _temp;
	}

	public void AttendanceMonthDayClear ()
	{
		PlayerPrefs.SetInt ("attendanceMonthDays", 0);
	}

	public int GetAttendanceMonthDay ()
	{
		return PlayerPrefs.GetInt ("attendanceMonthDays");
	}

	public int GetLastYear ()
	{
		return PlayerPrefs.GetInt ("lastYear");
	}

	public void SetLastYear (int year)
	{
		PlayerPrefs.SetInt ("lastYear", year);
	}

	public int GetLastMonth ()
	{
		return PlayerPrefs.GetInt ("lastMonth");
	}

	public void SetLastMonth (int month)
	{
		PlayerPrefs.SetInt ("lastMonth", month);
	}

	public int GetLastDays ()
	{
		return PlayerPrefs.GetInt ("lastDay");
	}

	public void SetLastDays (int day)
	{
		PlayerPrefs.SetInt ("lastDay", day);
	}

	public bool NoPlayScene (int i)
	{
		// Only a stored 0, including a missing key, reads as unplayed; SavePlayScene stores 1.
		return PlayerPrefs.GetInt ("StartPlayScene_" + i) == 0;
	}

	public void SavePlayScene (int i)
	{
		PlayerPrefs.SetInt ("StartPlayScene_" + i, 1);
	}

	public int GetDefaultWpnidx ()
	{
		return PlayerPrefs.GetInt ("DefaultWpnidx");
	}

	public void SetDefaultWpnidx (int idx)
	{
		PlayerPrefs.SetInt ("DefaultWpnidx", idx);
	}
	#endregion

	#region TEST
    public int GetUID()
    {
        return PlayerPrefs.GetInt("UID");
    }

	#endregion

	#region PVP

	public void SavePlayerNetName (string _name)
	{
		// The name is URL-escaped before storing and unescaped by GetPlayerNetName, so characters
		// that escaping changes round-trip through the key.
		PlayerPrefs.SetString ("NetName", WWW.EscapeURL (_name));
	}

	public string GetPlayerNetName ()
	{
		return WWW.UnEscapeURL (PlayerPrefs.GetString ("NetName"));
	}

	/// <summary>
	/// 保存玩家当前天梯
	/// </summary>
	/// <param name="_division"></param>
	public void SavePlayerDivision (int _division)
	{
		PlayerPrefs.SetInt ("Division", _division);
	}

	/// <summary>
	/// 读取玩家当前天梯
	/// </summary>
	/// <returns></returns>
	public int GetPlayerDivision ()
	{
		return PlayerPrefs.GetInt ("Division");
	}

	public int GetNotice ()
	{
		return PlayerPrefs.GetInt ("ShowNotice");
	}

	public void SaveNotice (int _notice)
	{
		
		PlayerPrefs.SetInt ("ShowNotice", _notice);
	}

	/// <summary>
	/// Saves the defense log.
	/// </summary>
	/// <param name="_num">Number.</param>
	public void SaveDefenseLog (int _num)
	{
		PlayerPrefs.SetInt ("DefenseLog", _num);
	}

	public int GetDefenseLog ()
	{
		return PlayerPrefs.GetInt ("DefenseLog");
	}

	public void SaveExchangeNotice (int _num)
	{
		PlayerPrefs.SetInt ("ExchangeNotice", _num);
	}

	public int GetExchangeNotice ()
	{
		return PlayerPrefs.GetInt ("ExchangeNotice");
	}

	#endregion

	#region PVE


	/// <summary>
	/// 读取角色
	/// </summary>
	public int LoadRole()
	{
		// A missing role defaults to 1. TransferRoleData converts a stored 1 or 2 to the newer
		// ids.
		ObscuredInt _num = PlayerPrefs.GetInt ("RoleTmp", 1);
		return _num;
	}
	/// <summary>
	/// //存角色
	/// </summary>
	/// <param name="r"></param>
    public void SaveRole(ObscuredInt r)
        {
			// Selecting a role also marks it owned.
			PlayerPrefs.SetInt ("RoleTmp", r);
			SaveRoleData (r);
		}

    public void SaveRoleData(ObscuredInt r)
        {
			PlayerPrefs.SetInt ("Role_" + r, 1);
		}

    /// <summary>
    /// Role 1 is always owned. Any other role needs a stored 1 under Role_ followed by its id.
    /// </summary>
    public bool HaveRole(ObscuredInt i)
        {
			bool ret = false;
			if (i == 1) {
				ret = true;
			} else {
				ObscuredInt num = PlayerPrefs.GetInt ("Role_" + i);
				ret = num == 1;
			}
			return ret;
		}



	#region 无人机
	/// <summary>
	/// A stored level of 0, which is also what a missing key reads, means the drone has not been
	/// set up; IntializeDrone relies on that test.
	/// </summary>
	public int LoadDroneData (ObscuredInt _id)
	{
		return PlayerPrefs.GetInt ("DroneData" + _id.ToString ());
	}

	/// <summary>
	/// Saving any level also marks the drone owned.
	/// </summary>
	public void SaveDroneData (ObscuredInt _id, ObscuredInt _level)
	{
		PlayerPrefs.SetInt ("DroneData" + _id.ToString (), _level);
		PlayerPrefs.SetInt ("Drone_" + _id.ToString (), 1);
	}

	public bool HaveDrone (ObscuredInt _id)
	{
		bool ret = false;
		ObscuredInt num = PlayerPrefs.GetInt ("Drone_" + _id.ToString ());
		ret = num == 1;
		return ret;
	}

	public int CurDrone ()
	{
		return PlayerPrefs.GetInt ("Drone");
	}

	public void SaveCurDrone (ObscuredInt _id)
	{
		PlayerPrefs.SetInt ("Drone", _id);
	}

	/// <summary>
	/// Only a drone with no stored level is set to level 1 and selected, so calling this again
	/// never resets progress or the current choice.
	/// </summary>
	public void IntializeDrone (ObscuredInt _id)
	{
		if (LoadDroneData (_id) == 0) {
			SaveDroneData (_id, 1);
			SaveCurDrone (_id);
		}
	}

	public void UnlockFirstDrone ()
	{
		// Gives drone 101 level 1 and ownership once, without changing the current drone.
		if (LoadDroneData (101) == 0) {
			SaveDroneData (101, 1);
		}
	}
	#endregion

	/// <summary>
	/// 保存收集活动ID.
	/// </summary>
	/// <param name="_ID">ID.</param>
	public void SaveCollectActID (ObscuredInt _ID)
	{
		PlayerPrefs.SetInt ("CollectActID", _ID);
	}
	
	/// <summary>
	/// 获取收集活动ID.
	/// </summary>
	/// <returns>The collect activity I.</returns>
	public int GetCollectActID ()
	{
		ObscuredInt ID = PlayerPrefs.GetInt ("CollectActID");
		return ID;
	}
	
	/// <summary>
	/// 保存收集ID.
	/// </summary>
	/// <param name="_ID">ID.</param>
	public void SaveCollectDropID (ObscuredInt _ID)
	{
		PlayerPrefs.SetInt ("CollectDropID", _ID);
	}
	
	/// <summary>
	/// 获取收集ID.
	/// </summary>
	/// <returns>The collect drop I.</returns>
	public int GetCollectDropID ()
	{
		ObscuredInt ID = PlayerPrefs.GetInt ("CollectDropID");
		return ID;
	}

	/// <summary>
	/// 保存收集组ID范围.
	/// </summary>
	/// <param name="_range">Range.</param>
	public void SaveCollectDropIDRange (ObscuredString _range)
	{
		PlayerPrefs.SetString ("CollectionIDs", (string)_range);
	}
	
	/// <summary>
	/// 获取收集组ID范围.
	/// </summary>
	/// <returns>The collect drop I.</returns>
	public string GetCollectDropIDRange ()
	{
		return PlayerPrefs.GetString ("CollectionIDs");
	}
	
	/// <summary>
	/// 获取收集组ID范围（List）.
	/// </summary>
	/// <returns>The collect drop I.</returns>
	public List<int> GetCollectDropIDRangeList ()
	{
		// Pulls every run of digits out of the stored text, in order, so separators do not matter:
		// 3-7,9 gives 3, 7 and 9, and a minus sign is not kept. Empty or missing text gives an
		// empty list.
		string ranges = GetCollectDropIDRange ();
		
		List<int> ret = new List<int>();
		if (!string.IsNullOrEmpty (ranges)) {
			var matches = Regex.Matches (ranges, @"\d+");
			foreach (Match data in matches) {
                ret.Add (int.Parse (data.Value));
			}
		}
		return ret;
	}

	/// <summary>
	/// 保存大转盘活动ID.
	/// </summary>
	/// <param name="_ID">ID.</param>
	public void SaveTurnActID (ObscuredInt _ID)
	{
		PlayerPrefs.SetInt ("TurnActID", _ID);
	}
	
	/// <summary>
	/// 获取大转盘活动ID.
	/// </summary>
	/// <returns>The collect activity I.</returns>
	public int GetTurnActID ()
	{
		ObscuredInt ID = PlayerPrefs.GetInt ("TurnActID");
		return ID;
	}

	/// <summary>
	/// 检查玩家参与QQ群时间
	/// </summary>
	/// <param name="time"></param>
	public void SaveQQTime (string time)
	{
		PlayerPrefs.SetString ("QQTime", time);
	}

	/// <summary>
	/// 获取玩家参与QQ群的时间
	/// </summary>
	/// <returns></returns>
	public string GetQQtTime ()
	{
		return PlayerPrefs.GetString ("QQTime");
	}

	/// <summary>
	/// 保存是否已经领取QQ群活动的钻石.
	/// </summary>
	/// <param name="_saved"></param>
	public void SaveQQ (int _saved)
	{
		
		PlayerPrefs.SetInt ("QQSaved", _saved);
	}

	/// <summary>
	/// 检查玩家是否已经在QQ群领取钻石.
	/// </summary>
	/// <returns></returns>
	public bool IsQQExchanged ()
	{
		return PlayerPrefs.GetInt ("QQSaved") == 1;
	}
    /// <summary>
    /// 获取情人节免费领取钻石天数
    /// </summary>
    /// <returns></returns>
    public int GetValentineCount()
    {
        ObscuredInt num = PlayerPrefs.GetInt("Valentine_Get_Count150", 0);
       
        return num;
    }

    public string GetValentineTime()
    {
        string key = "Valentine_Get_Time150";
        // The default is the epoch formatted in the current culture, so a caller can parse it the
        // same way as a saved time.
        return PlayerPrefs.GetString(key, new DateTime(1970, 1, 1).ToString());
    }

    /// <summary>
    /// 设置 情人节免费领取钻石天数
    /// </summary>
    /// <param name="totalFinishDay"></param>
    public void SetValentineCount(int totalFinishDay)
    {
        PlayerPrefs.SetInt("Valentine_Get_Count150", totalFinishDay);
    }

    public void SetValentineTime(DateTime getTime)
    {
        PlayerPrefs.SetString("Valentine_Get_Time150", getTime.ToString());
    }

    #region --情人节--------

    

    /// <summary>
    /// Saves the cat dog score.
    /// </summary>
    /// <param name="_score">Score.</param>
    public void SaveCatDogScore (ObscuredInt _score)
	{
		PlayerPrefs.SetInt ("CatDogScore", _score);
	}
	
	/// <summary>
	/// Gets the cat dog score.
	/// </summary>
	/// <returns>The cat dog score.</returns>
	public int GetCatDogScore ()
	{
		ObscuredInt Score = PlayerPrefs.GetInt ("CatDogScore");
		return Score;
	}
	
	/// <summary>
	/// Saves the cat dog phone.
	/// </summary>
	/// <param name="_phone">Phone.</param>
	public void SaveCatDogPhone (ObscuredString _phone)
	{
		PlayerPrefs.SetString ("CatDogPhone", _phone);
	}
	
	/// <summary>
	/// Gets the cat dog phone.
	/// </summary>
	/// <returns>The cat dog phone.</returns>
	public string GetCatDogPhone ()
	{
		ObscuredString Phone = PlayerPrefs.GetString ("CatDogPhone");
		return Phone;
	}
	#endregion--------情人节

	#region--结伴而行--
	/// <summary>
	/// 记录紧急救援大师活动领取.
	/// </summary>
	public void SaveAdventureDraw ()
	{
		PlayerPrefs.SetInt ("AdventureDraw", 1);
	}
	
	/// <summary>
	/// Determines whether this instance is adventure drew.
	/// </summary>
	/// <returns><c>true</c> if this instance is adventure drew; otherwise, <c>false</c>.</returns>
	public bool IsAdventureDrew ()
	{
		return PlayerPrefs.GetInt ("AdventureDraw") == 1;
	}
	
	/// <summary>
	/// 记录玄武集结号活动领取.
	/// </summary>
	public void SaveXuanWuDraw ()
	{
		PlayerPrefs.SetInt ("XuanWuDraw", 1);
	}
	
	/// <summary>
	/// Determines whether this instance is xuan wu drew.
	/// </summary>
	/// <returns><c>true</c> if this instance is xuan wu drew; otherwise, <c>false</c>.</returns>
	public bool IsXuanWuDrew ()
	{
		return PlayerPrefs.GetInt ("XuanWuDraw") == 1;
	}
	#endregion -- 结伴而行

	public void TransferRoleData ()
	{
        int i = PlayerPrefs.GetInt("RoleTmp", 1);
		// Only stored role ids 1 and 2 are converted, to 301 and 302. SaveRole then stores the new
		// id, so later calls find neither and do nothing. Because HaveRole(1) is always true, 301
		// is marked owned whenever a conversion runs, and a fresh install defaults to 1 and is
		// converted too.
		if (i == 1 || i == 2) {
			if (i == 1) {
                SaveRole(301);
			}
			if (i == 2) {
                SaveRole(302);
			}
			if (HaveRole (1)) {
                SaveRoleData(301);
			}
			if (HaveRole (2)) {
                SaveRoleData(302);
			}
		}
	}

	#region PVE副本挑战模式

	/// <summary>
	/// 保存副本进度
	/// </summary>
	/// <param name="_CurCheckpoint"></param>
	/// <param name="_CurDifficulty"></param>
	/// <param name="_Progress"></param>
	public void SavePveProgress (ObscuredInt _CurCheckpoint, ObscuredInt _CurDifficulty, ObscuredInt _Progress)
	{
		// Progress is keyed by the checkpoint and difficulty written straight after the prefix,
		// with no separator between them.
		PlayerPrefs.SetInt (string.Format ("PveProgress{0}{1}", _CurCheckpoint, _CurDifficulty), _Progress);
	}

	/// <summary>
	/// 读取副本进度
	/// </summary>
	/// <param name="_CurCheckpoint"></param>
	/// <param name="_CurDifficulty"></param>
	/// <returns></returns>
	public ObscuredInt GetPveProgress (ObscuredInt _CurCheckpoint, ObscuredInt _CurDifficulty)
	{
		return PlayerPrefs.GetInt (string.Format ("PveProgress{0}{1}", _CurCheckpoint, _CurDifficulty));
	}

	/// <summary>
	/// 保存关卡奖励信息
	/// </summary>
	/// <param name="_CurCheckpoint"></param>
	/// <param name="_CurDifficulty"></param>
	/// <param name="_Progress"></param>
	public void SavePveProgressReward (ObscuredInt _CurCheckpoint, ObscuredInt _CurDifficulty, ObscuredInt _Progress)
	{
		// A claimed reward is marked by storing 111. IsPveProgressReward treats only 111 as
		// claimed, so 0 or any other value means unclaimed.
		PlayerPrefs.SetInt (string.Format ("PveProgressReward{0}{1}{2}", _CurCheckpoint, _CurDifficulty, _Progress), 111);
	}

	/// <summary>
	/// 读取关卡奖励信息
	/// </summary>
	/// <param name="_CurCheckpoint"></param>
	/// <param name="_CurDifficulty"></param>
	/// <param name="_Progress"></param>
	/// <returns></returns>
	public ObscuredBool IsPveProgressReward (ObscuredInt _CurCheckpoint, ObscuredInt _CurDifficulty, ObscuredInt _Progress)
	{
		return (ObscuredBool)(PlayerPrefs.GetInt (string.Format ("PveProgressReward{0}{1}{2}", _CurCheckpoint, _CurDifficulty, _Progress)) == 111);
	}

	/// <summary>
	/// 获取PVE碎片本地化数据
	/// </summary>
	/// <returns></returns>
	public ObscuredBool GetPVEDebrisLocalize ()
	{
		// The key text is PVPDebrisLocalize; the pair further down uses DebrisLocalize, which is a
		// separate key.
		return ObscuredPrefs.GetBool ("PVPDebrisLocalize");
	}
	
	/// <summary>
	/// 保存PVE碎片本地化数据
	/// </summary>
	public void SavePVEDebrisLocalize ()
	{
		ObscuredPrefs.SetBool ("PVPDebrisLocalize", true);
	}

	/// <summary>
	/// 读取武器碎片
	/// </summary>
	/// <param name="weaponid"></param>
	/// <returns></returns>
	public ObscuredInt GetPVEDebris (ObscuredInt weaponid)
	{
		return PlayerPrefs.GetInt (string.Format ("PVEWeaponDebris{0}", (int)weaponid));
	}
	
	/// <summary>
	/// 保存武器碎片
	/// </summary>
	/// <param name="weaponid"></param>
	/// <param name="Debris"></param>
	public void SavePVEDebris (ObscuredInt weaponid, ObscuredInt Debris)
	{
		PlayerPrefs.SetInt (string.Format ("PVEWeaponDebris{0}", (int)weaponid), Debris);
	}

	/// <summary>
	/// 保存挑战次数
	/// </summary>
	/// <param name="Checkpoint"></param>
	/// <param name="Num"></param>
	public void SavePVENum (PveManager.Checkpoint Checkpoint, ObscuredInt Num)
	{
		// Keyed by the numeric checkpoint value, unlike the PvP time keys below, which use enum
		// names.
		PlayerPrefs.SetInt (string.Format ("PVEChallengeNum{0}", (int)Checkpoint), Num);
	}

	/// <summary>
	/// 读取挑战次数
	/// </summary>
	/// <param name="Checkpoint"></param>
	/// <returns></returns>
	public ObscuredInt GetPVENum (PveManager.Checkpoint Checkpoint)
	{
		return PlayerPrefs.GetInt (string.Format ("PVEChallengeNum{0}", (int)Checkpoint));
	}

	/// <summary>
	/// 读取挑战次数计算时间
	/// </summary>
	/// <returns></returns>
	public DateTime GetPVEIssueNumTime ()
	{
		// A missing key parses the epoch default, so a time that was never set always compares as
		// far in the past.
		return Convert.ToDateTime (PlayerPrefs.GetString ("PVEIssueNumTime", new DateTime(1970,1,1).ToString ()));
	}
	
	/// <summary>
	/// 保存挑战次数计算时间
	/// </summary>
	/// <param name="getTime"></param>
	public void SetPVEIssueNumTime (DateTime getTime)
	{
        PlayerPrefs.SetString ("PVEIssueNumTime", getTime.ToString ());
	}

	/// <summary>
	/// 读取活动分数
	/// </summary>
	/// <param name="type"></param>
	/// <returns></returns>
	public ObscuredInt LoadActiveScore (PopGiftManager.ActiveType type)
	{
		
		return PlayerPrefs.GetInt (string.Format ("ActiveScore_{0}", (int)type));
	}

	/// <summary>
	/// 保存活动分数
	/// </summary>
	/// <param name="type"></param>
	/// <param name="Num"></param>
	public void SaveActiveScore (PopGiftManager.ActiveType type, int Num)
	{
		PlayerPrefs.SetInt (string.Format ("ActiveScore_{0}", (int)type), Num);
	}

	/// <summary>
	/// 读取活动局数
	/// </summary>
	/// <param name="type"></param>
	/// <returns></returns>
	public ObscuredInt LoadActiveFightNum (PopGiftManager.ActiveType type)
	{
		
		return PlayerPrefs.GetInt (string.Format ("ActiveFightNum_{0}", (int)type));
	}

	/// <summary>
	/// 保存活动局数
	/// </summary>
	/// <param name="type"></param>
	/// <param name="Num"></param>
	public void SaveActiveFightNum (PopGiftManager.ActiveType type, int Num)
	{
		PlayerPrefs.SetInt (string.Format ("ActiveFightNum_{0}", (int)type), Num);
	}

	/// <summary>
	/// 避免玩家通过修改钻石数来多次领取活动礼包
	/// </summary>
	public ObscuredInt LoadActiveID (PopGiftManager.ActiveType type)
	{
		return PlayerPrefs.GetInt (string.Format ("ActiveID_{0}", (int)type));
	}

	/// <summary>
	/// 避免玩家通过修改钻石数来多次领取活动礼包
	/// </summary>
	public void SaveActiveID (PopGiftManager.ActiveType type, int id)
	{
		PlayerPrefs.SetInt (string.Format ("ActiveID_{0}", (int)type), id);
	}

	public ObscuredInt LoadActiveMobilephoneID (PopGiftManager.ActiveType type)
	{
		return PlayerPrefs.GetInt (string.Format ("ActiveMobilephoneID_{0}", (int)type));
	}

	/// <summary>
	/// 避免玩家通过修改手机ID数来多次领取活动礼包
	/// </summary>
	public void SaveActiveMobilephoneID (PopGiftManager.ActiveType type, int id)
	{
		PlayerPrefs.SetInt (string.Format ("ActiveMobilephoneID_{0}", (int)type), id);
	}
	#endregion

	#region LuckyCoin
	/// <summary>
	///保存开始下一次购买Lucky金币的计时状态
	/// </summary>
	public void SaveNextLuckyTimeState ()
	{
		PlayerPrefs.SetInt ("NextLuckyTimeStates", 1);
	}

	/// <summary>
	/// 读取是否开始下一次购买Lucky金币的计时
	/// </summary>
	public bool LoadNextLuckyTimeState ()
	{
		return PlayerPrefs.GetInt ("NextLuckyTimeStates") == 1;
	}

	public void SaveNextLuckyStart (ObscuredInt State)
	{
		PlayerPrefs.SetInt ("NextLuckyStart", State);
	}

	public ObscuredInt LoadNextLuckyStart ()
	{
		return PlayerPrefs.GetInt ("NextLuckyStart");
	}
	public void SaveNextLuckyTime (DateTime getTime)
	{
		// Stored as DateTime text in the current culture; LoadNextLuckyTime parses it back and
		// falls back to the epoch text when the key is missing.
		PlayerPrefs.SetString ("NextLuckyTimes", getTime.ToString ());
	}
	public DateTime LoadNextLuckyTime ()
	{
		string _key = "NextLuckyTimes";
		return Convert.ToDateTime (PlayerPrefs.GetString (_key, new DateTime (1970, 1, 1).ToString ()));
	}
	#endregion

	#region 限时武器
	/// <summary>
	/// 是否拥有限时武器
	/// </summary>
	/// <param name="_id">限时武器ID</param>
	public ObscuredBool HaveTimedWpn (ObscuredInt _id)
	{
		
		// Ownership flag per timed weapon, kept in ObscuredPrefs.
		return ObscuredPrefs.GetBool ("TimedWpn_" + _id.ToString ());
	}

	/// <summary>
	/// 保存限时武器数据
	/// </summary>
	/// <param name="_id">限时武器ID</param>
	public void SaveTimedWpnData (ObscuredInt _id)
	{
		// Acquiring a timed weapon does four things in order: sets the owned flag, appends the id
		// to the AllTimedWpn list, sets the owned flag in TimedWpnMgr.TimedWpnDic (which must
		// already hold the id), and stores the id as current, so the newest weapon becomes
		// current.
		ObscuredPrefs.SetBool ("TimedWpn_" + _id.ToString (), true);
		SaveAllTimedWpnData (_id);
		TimedWpnMgr.TimedWpnDic [_id].m_owned = true;
		SaveCurTimedWpn (_id);
	}

	/// <summary>
	/// 保存使用中的限时武器
	/// </summary>
	/// <param name="_id">限时武器ID</param>
	public void SaveCurTimedWpn (ObscuredInt _id)
	{
		ObscuredPrefs.SetInt ("TimedWpn", _id);
	}

	/// <summary>
	/// 获取使用中的限时武器
	/// </summary>
	/// <returns>The timed wpn.</returns>
	public ObscuredInt CurTimedWpn ()
	{
		ObscuredInt _id = ObscuredPrefs.GetInt ("TimedWpn");
		return _id;
	}

	/// <summary>
	/// 限时武器过期状态时,清空该数据
	/// </summary>
	public void ClearCurTimedWpn ()
	{
		ObscuredPrefs.DeleteKey ("TimedWpn");
	}
	
	/// <summary>
	/// 保存限时武器的过期时间（从得到武器开始计算）
	/// </summary>
	/// <param name="_id">限时武器ID</param>
	/// <param name="_time">当前进入时间</param>
	public void SaveTimedWpnTime (ObscuredInt _id, DateTime _time)
	{
		// Expiry is the given time plus the item's use_time in hours; for example, 24 gives one
		// day later. It is stored as text and also set in TimedWpnDic.
		ObscuredInt _timedWpnUseTime = items.Instance ().getIntById (_id.ToString (), "use_time");
		DateTime _expireTime =  _time.AddHours (_timedWpnUseTime);
		ObscuredPrefs.SetString ("TimedWpnTime_" + _id.ToString (), _expireTime.ToString ());
		TimedWpnMgr.TimedWpnDic [_id].m_expireTime = _expireTime;
	}

	/// <summary>
	/// 过期状态时，换机玩家不平白获得金钱等差价
	/// </summary>
	/// <param name="_id"></param>
	public void TransferTimedWpnTime (ObscuredInt _id, DateTime _time)
	{
		// Stores the given time as the expiry directly, without adding use_time.
		ObscuredPrefs.SetString ("TimedWpnTime_" + _id.ToString (), _time.ToString ());
		TimedWpnMgr.TimedWpnDic [_id].m_expireTime = _time;
	}

	/// <summary>
	/// 读取限时武器的过期时间（从得到武器开始计算）
	/// </summary>
	/// <param name="_id">限时武器ID</param>
	public DateTime GetTimedWpnTime (ObscuredInt _id)
	{
		// Parses the text stored by SaveTimedWpnTime or TransferTimedWpnTime under the current
		// culture.
		return Convert.ToDateTime (ObscuredPrefs.GetString ("TimedWpnTime_" + _id.ToString ()));
	}

	/// <summary>
	/// 限时武器过期
	/// </summary>
	/// <param name="_id"></param>
	public void ExpireTimedWpn (ObscuredInt _id)
	{
		// Runs the storage cleanup first, then resets the in-memory entry to not owned, with
		// DateTime.MinValue as its expiry.
		Expire (_id);
		TimedWpnMgr.TimedWpnDic [_id].m_owned = false;
		TimedWpnMgr.TimedWpnDic [_id].m_expireTime = DateTime.MinValue;
	}

	/// <summary>
	/// 限时武器过期权限重置
	/// </summary>
	/// <param name="_id"></param>
	public void Expire (ObscuredInt _id)
	{
		// Removes the weapon's flag and expiry, rebuilds AllTimedWpn without it, and removes one
		// of the item through ItemManager. If it was the current weapon, the first remaining
		// weapon in list order becomes current: list 5,8,9 with current 8 becomes 5,9 with current
		// 5. If none remains, no current weapon is stored.
		ObscuredPrefs.DeleteKey ("TimedWpn_" + _id.ToString ());
		ObscuredPrefs.DeleteKey ("TimedWpnTime_" + _id.ToString ());
		bool _which = false;
		if (CurTimedWpn () == _id) {
			ClearCurTimedWpn ();
			_which = true;
		}
		List<ObscuredInt> _allTimedWpn = LoadAllTimedWpnData ();
		if (_allTimedWpn.Count > 0) {
			// The list is cleared and then rebuilt by appending every other id, which keeps their
			// order.
			ClearAllTimedWpnData ();
			for (int i = 0; i < _allTimedWpn.Count; i++) {
				if (_allTimedWpn [i] != _id) {
					SaveAllTimedWpnData (_allTimedWpn [i]);
					if (_which) {
						SaveCurTimedWpn (_allTimedWpn [i]);
						_which = false;
					}
				}
			}
		}
		ItemManager.instance.AddItem (_id, -1);
	}

	/// <summary>
	/// 将限时武器存到字符串中
	/// </summary>
	/// <param name="_id">限时武器ID</param>
	public void SaveAllTimedWpnData (ObscuredInt _id)
	{
		// Appends to a comma-separated id list, starting without a comma when the list is empty;
		// duplicates are not checked.
		string _data = string.Empty;

		if (string.IsNullOrEmpty (GetAllTimedWpnData ())) {
			_data = _id.ToString ();
		} else {
			_data = string.Format ("{0},{1}", GetAllTimedWpnData (), _id);
		}
		ObscuredPrefs.SetString ("AllTimedWpn", _data);
		Debugger.Log (_data);
	}

	/// <summary>
	/// 获取限时武器中的所有数据
	/// </summary>
	/// <returns>The get all timed wpn data.</returns>
	public ObscuredString GetAllTimedWpnData ()
	{
		return ObscuredPrefs.GetString ("AllTimedWpn");
	}

	/// <summary>
	/// 限时武器数据清空
	/// </summary>
	public void ClearAllTimedWpnData ()
	{
		ObscuredPrefs.DeleteKey ("AllTimedWpn");
	}

	/// <summary>
	/// 读取限时武器中的全部数据
	/// </summary>
	/// <returns>The all timed wpn data.</returns>
	public List<ObscuredInt> LoadAllTimedWpnData ()
	{
		// Reads every digit run, so the comma format written by SaveAllTimedWpnData parses back to
		// the ids in order.
		List<ObscuredInt> _ids = new List<ObscuredInt> ();
		string s = GetAllTimedWpnData ();

		if (!string.IsNullOrEmpty (s)) {
			var matches = Regex.Matches (s, @"\d+");
			foreach (Match data in matches) {
				_ids.Add (int.Parse (data.Value));
			}
		}
		return _ids;
	}
	#endregion

	#region PVP特训兑换

	/// <summary>
	/// Get上次获得对战奖励的时间
	/// </summary>
	/// <returns>The last get para time.</returns>
	public DateTime GetForVictoryRewardTime (EN_MODETYPE type)
	{
		// string.Format writes the enum's name, not its number, so keys look like
		// pvpForVictoryRewardTimeE_Pvp. The same holds for pvpForTheLastTime below.
		string _key1 = string.Format ("pvpForVictoryRewardTime{0}", type);
		string _key2 = new DateTime (1970, 1, 1).ToString ();
        string _savetime = ObscuredPrefs.GetString (_key1, _key2);
		return Convert.ToDateTime (_savetime);
	}

	/// <summary>
	/// Save上次对战时间
	/// </summary>
	/// <param name="enterTime">Enter time.</param>
	public void SaveForVictoryRewardTime (EN_MODETYPE type, string enterTime)
	{
		
		ObscuredPrefs.SetString (string.Format ("pvpForVictoryRewardTime{0}", type), enterTime);
	}

	/// <summary>
	/// Get今日胜利数
	/// </summary>
	public ObscuredInt GetTodayVictoryNum ()
	{
		return PlayerPrefs.GetInt ("pvpTodayVictoryNum");
	}

	/// <summary>
	/// Save今日胜利数
	/// </summary>
	public void SaveTodayVictoryNum (int num)
	{
		PlayerPrefs.SetInt ("pvpTodayVictoryNum", num);
	}


	/// <summary>
	/// Set通关了第一场挑战人机
	/// </summary>
	public void SetPassFirstPvpRobotMode ()
	{
		PlayerPrefs.SetInt ("PassFirstPvpRobotMode", 1);
	}

	/// <summary>
	/// Is通关了第一场挑战人机。
	/// </summary>
	public ObscuredBool IsPassFirstPvpRobotMode ()
	{
		return (ObscuredBool)(PlayerPrefs.GetInt ("PassFirstPvpRobotMode") == 1);
	}

	#endregion
    #region 胜利战役

    public DateTime GetForTheLastTime(EN_MODETYPE type)
    {
        string _key1 = string.Format("pvpForTheLastTime{0}", type);
        string _key2 = new DateTime(1970, 1, 1).ToString();
        string _savetime = ObscuredPrefs.GetString(_key1, _key2);
        return Convert.ToDateTime(_savetime);
    }

	/// <summary>
	/// Save上次对战时间
	/// </summary>
	/// <param name="enterTime">Enter time.</param>
	public void SaveForTheLastTime (EN_MODETYPE type, string enterTime)
	{
		// Saving the last PvP time also resets today's victory count to 0; other modes only store
		// the time.
		if (type == EN_MODETYPE.E_Pvp) {
			SaveTodayVictoryNum (0);
		}
		ObscuredPrefs.SetString (string.Format ("pvpForTheLastTime{0}", type), enterTime);
	}

	/// <summary>
	/// 获取PVP参与次数
	/// </summary>
	public int GetPVPParticipationNum()
    {
        return ObscuredPrefs.GetInt("PVPParticipationNum");
    }

    public void SavePVPParticipationNum()
    {
        ObscuredInt _num = GetPVPParticipationNum();
        _num += 1;
        ObscuredPrefs.SetInt("PVPParticipationNum", _num);
    }

    #endregion

    #region PVP段位

    /// <summary>
    /// One value per phase, stored in ObscuredPrefs under DanReward followed by the phase number.
    /// </summary>
    public int GetDanReward(int phase)
    {
        return ObscuredPrefs.GetInt(string.Format("DanReward{0}", phase));
    }

    public void SaveDanReward(int phase,int reward)
    {
        ObscuredPrefs.SetInt(string.Format("DanReward{0}", phase),reward);
    }

    #endregion

    #region 天梯战碎片
    /// <summary>
    /// 获取pvp武器碎片本地化数据
    /// </summary>
    /// <returns></returns>
    public ObscuredBool GetDebrisLocalize()
    {
        return ObscuredPrefs.GetBool("DebrisLocalize");
    }

    /// <summary>
    /// 保存pvp武器碎片本地化数据
    /// </summary>
    public void SaveDebrisLocalize()
    {
        ObscuredPrefs.SetBool("DebrisLocalize", true);
    }

    /// <summary>
    /// 读取武器碎片
    /// </summary>
    /// <param name="weaponid"></param>
    /// <returns></returns>
    public ObscuredInt GetDebris(ObscuredInt weaponid)
    {
        return ObscuredPrefs.GetInt(string.Format("LocalizeWeaponDebris{0}", (int)weaponid));
    }

    /// <summary>
	/// 保存武器碎片
	/// </summary>
	/// <param name="weaponid"></param>
	/// <param name="Debris"></param>
    public void SaveDebris(ObscuredInt weaponid,ObscuredInt Debris)
    {
        ObscuredPrefs.SetInt(string.Format("LocalizeWeaponDebris{0}", (int)weaponid),Debris);
    }
    #endregion 

    #region 功勋兑换，功勋本地数据
    public ObscuredFloat GetHonorCoin()
    {
        ObscuredFloat _honor = ObscuredPrefs.GetFloat("LocalRecentlyHonor");
        return _honor;
    }

    public void SaveHonorCoin(ObscuredFloat honor)
    {
        ObscuredPrefs.SetFloat("LocalRecentlyHonor", (float)honor);
    }

    public ObscuredBool GetHonorLocalize()
    {
        ObscuredBool _honor = ObscuredPrefs.GetBool("LocalRecentlyHonorLocalize");
        return _honor;
    }

    public void SaveHonorLocalize()
    {
        ObscuredPrefs.SetBool("LocalRecentlyHonorLocalize", true);
    }

    /// <summary>
    /// Same key name as GetHonorCoin, but read through plain PlayerPrefs with a default of 0. Each
    /// getter should be paired with the setter of its own pair.
    /// </summary>
    public ObscuredFloat GetHonor()
    {
        ObscuredFloat _honor = PlayerPrefs.GetFloat("LocalRecentlyHonor", 0);
        return _honor;
    }

    public void SaveHonor(ObscuredFloat honor)
    {
        PlayerPrefs.SetFloat("LocalRecentlyHonor", (float)honor);
    }


    //功勋兑换，商店重置时间
    public void SaveResetHonorShopBuyNum(DateTime dateTime)
    {
        // Uses the packed yyyymmdd form, so only the calendar day is kept, and a day that was
        // never saved reads back as the epoch date.
        SaveDate("ResetHonorShopBuyNum", dateTime);
    }

    public DateTime GetResetHonorShopBuyNum()
    {
        return GetDate("ResetHonorShopBuyNum");
    }
    #endregion

    #region 功勋兑换,个人购买次数
    /// <summary>
    /// Per-goods purchase count in ObscuredPrefs, keyed by the numeric goods id; a missing key
    /// reads as 0.
    /// </summary>
    public ObscuredInt GetHonorShopBuyNum(ObscuredInt GoodsiD)
    {
        ObscuredInt _num = ObscuredPrefs.GetInt(string.Format("HonorShopBuyNum{0}",(int)GoodsiD));
        return _num;
    }

    /// <summary>
	/// 保存商品购买次数
	/// </summary>
	public void SaveHonorShopBuyNum(ObscuredInt GoodsiD, ObscuredInt Num)
    {
        ObscuredPrefs.SetInt(string.Format("HonorShopBuyNum{0}",(int)GoodsiD),(int)Num);
    }
    #endregion

    #region 大转盘功能

    #region 当前累计值
    /// <summary>
    /// Save累计值
    /// </summary>
    public void SaveTurnActCurDay(DateTime _time)
    {
        ObscuredPrefs.SetString("TurnActCurDay", _time.ToString());
    }

    /// <summary>
    /// 大转盘累计值
    /// </summary>
    /// <returns></returns>
    public DateTime GetTurnActCurDay()
    {
        // An empty or missing value falls back to DateTime.MinValue text, so an empty string is
        // never parsed.
        string _value = ObscuredPrefs.GetString("TurnActCurDay");
        if (string.IsNullOrEmpty(_value))
        {
            _value = DateTime.MinValue.ToString();
        }
        DateTime _savetime = Convert.ToDateTime(_value);
        Debugger.Log("TurnActCurDay" + _savetime);
        return _savetime;
    }

    /// <summary>
    /// 大转盘次数
    /// </summary>
    public void DeductTurnActCount()
    {
        // Decrements with no lower bound, so a count of 0 becomes -1; ResetTurnActDay sets it back
        // to 9.
        ObscuredPrefs.SetInt("TurnActCount", GetTurnActCount() - 1);
        Debugger.Log("CurTurnActCount" + GetTurnActCount());
    }

    public ObscuredInt GetTurnActCount()
    {
        ObscuredInt _count = ObscuredPrefs.GetInt("TurnActCount");
        Debugger.Log("TurnActCount");
        return _count;
    }

    /// <summary>
    /// 大转盘次数重置
    /// </summary>
    public void ResetTurnActDay()
    {
        // Stamps now as the current day and refills the count to 9.
        SaveTurnActCurDay(DateTime.Now);
        ObscuredPrefs.SetInt("TurnActCount", 9);
    }
    #endregion
    #region 领取对应值
    public ObscuredFloat GetAccumulativeMoney()
    {
        ObscuredFloat _value = ObscuredPrefs.GetFloat("AccumulativeMoney");
        return _value;
    }

    public void SaveAccumulativeMoney(ObscuredFloat Num)
    {
        ObscuredPrefs.SetFloat("AccumulativeMoney", (float)Num);
    }

    /// <summary>
    /// A stage counts as claimed only when it holds -10. InitAccumulativePrize writes 10, and a
    /// missing key reads 0; both mean unclaimed.
    /// </summary>
    public bool GetAccumulativePrize(ObscuredInt stage)
    {
        ObscuredInt _num = ObscuredPrefs.GetInt(string.Format("AccumulativePrize{0}", (int)stage));
        return _num == -10;
    }

    public void SaveAccumulativePrize(ObscuredInt stage)
    {
        ObscuredPrefs.SetInt(string.Format("AccumulativePrize{0}", (int)stage), -10);
    }

    public void InitAccumulativePrize(ObscuredInt stage)
    {
        ObscuredPrefs.SetInt(string.Format("AccumulativePrize{0}", (int)stage),10);
    }
    #endregion
    #region 领取ID
    public ObscuredInt GetAccumulativeID()
    {
        ObscuredInt _id = ObscuredPrefs.GetInt("AccumulativeID");
        return _id;
    }

    public void SaveAccumulativeID(ObscuredInt stage)
    {
        ObscuredPrefs.SetInt("AccumulativeID", (int)stage);
    }
    #endregion
    #endregion

    #region 周末三倍签到

    public void SignInSystemInitData()
    {
        // Initialisation writes 0, 0 and the same 1970 time that GetSignInSystemTime gives for
        // a missing key, so the reader can parse it.
        saveTurnChange (0);
        SaveSignInSystem(0);
        SaveSignInSystemTime(new DateTime(1970, 1, 1).ToString());
    }
    /// <summary>
    /// 储存周末翻倍签到时间
    /// </summary>
    public void saveSignIndate(ObscuredInt _SummerLastYear, ObscuredInt _SummerLastMonth, ObscuredInt _SummerLastDay, ObscuredInt _SummersignDay, ObscuredInt _SummerisSignDay)
    {
        // The four date parts go to plain PlayerPrefs, and the signed flag goes through
        // saveisSignin, which can also be called on its own.
        PlayerPrefs.SetInt("_SummerLastYear", _SummerLastYear);
        PlayerPrefs.SetInt("_SummerLastMonth", _SummerLastMonth);
        PlayerPrefs.SetInt("_SummerLastDay", _SummerLastDay);
        PlayerPrefs.SetInt("_SummersignDay", _SummersignDay);
        saveisSignin(_SummerisSignDay);
    }

    /// <summary>
	/// 储存周末翻倍签到状态
	/// </summary>
	public void saveisSignin(ObscuredInt _SummerisSignDay)
    {
        PlayerPrefs.SetInt("_SummerisSignDay", _SummerisSignDay);
    }

    /// <summary>
    /// Returns the five values in a fixed order: year, month, day, sign day, signed flag. Callers
    /// index the list by position.
    /// </summary>
    public List<int> loadSignIndate()
    {
        List<int> _time = new List<int>();
        ObscuredInt _SummerLastYear = PlayerPrefs.GetInt("_SummerLastYear");
        _time.Add(_SummerLastYear);
        ObscuredInt _SummerLastMonth = PlayerPrefs.GetInt("_SummerLastMonth");
        _time.Add(_SummerLastMonth);
        ObscuredInt _SummerLastDay = PlayerPrefs.GetInt("_SummerLastDay");
        _time.Add(_SummerLastDay);
        ObscuredInt _SummersignDay = PlayerPrefs.GetInt("_SummersignDay");
        _time.Add(_SummersignDay);
        ObscuredInt _SummerisSignDay = PlayerPrefs.GetInt("_SummerisSignDay");
        _time.Add(_SummerisSignDay);
        return _time;
    }

    public void saveTurnChange(ObscuredInt _TurnChange)
    {
        ObscuredPrefs.SetInt("_TurnChange", _TurnChange);
    }

    public ObscuredInt loadTurnChange()
    {
        return ObscuredPrefs.GetInt("_TurnChange");
    }

    public ObscuredInt GetSignInSystem()
    {
        return ObscuredPrefs.GetInt("SignInSystem");
    }

    public void SaveSignInSystem(ObscuredInt stage)
    {
        ObscuredPrefs.SetInt("SignInSystem", stage);
    }

    public DateTime GetSignInSystemTime()
    {
        // The key is a constant; string.Format without arguments returns it unchanged. The default
        // matches the time SignInSystemInitData writes.
        string _key1 = string.Format("SignInSystemTime");
        string _key2 = new DateTime(1970, 1, 1).ToString();
        string _savetime = ObscuredPrefs.GetString(_key1, _key2);
        return Convert.ToDateTime(_savetime);
    }

    public void SaveSignInSystemTime(string enterTime)
    {
        ObscuredPrefs.SetString("SignInSystemTime", enterTime);
    }

    #endregion
    #region 武器爆炸飞机的提示
    public void saveWeaponExplosionHint(ObscuredBool _hint)
    {
        ObscuredPrefs.SetBool("_hintWE", _hint);
    }

    public ObscuredBool loadWeaponExplosionHint()
    {
        return ObscuredPrefs.GetBool("_hintWE");
    }
    #endregion

    #region 七夕活动
    /// <summary>
    /// 保存七夕活动的DropID.
    /// </summary>
    /// <param name="_iD">ID.</param>
    public void SaveSeventheveningDropID(ObscuredInt _iD)
    {
        PlayerPrefs.SetInt("SeventhDropID", _iD);
    }

    /// <summary>
	/// 获取七夕活动的DropID.
	/// </summary>
	/// <returns>The collect activity I.</returns>
	public int GetSeventheveningDropID()
    {
        ObscuredInt ID = PlayerPrefs.GetInt("SeventhDropID");
        return ID;
    }

    /// <summary>
	/// 单身狗
	/// </summary>
	public DateTime GetSingleSeventheveningTime()
    {
        // Like the other time readers here, a missing key parses the epoch default text under the
        // current culture.
        string _key1 = string.Format("SeventheveningSingleTime");
        string _key2 = new DateTime(1970, 1, 1).ToString();
        string _savetime = ObscuredPrefs.GetString(_key1, _key2);
        return Convert.ToDateTime(_savetime);
    }

    public DateTime GetSeventhTime()
    {
        string _key1 = string.Format("SeventhTime");
        string _key2 = new DateTime(1970, 1, 1).ToString();
        string _savetime = ObscuredPrefs.GetString(_key1, _key2);
        return Convert.ToDateTime(_savetime);
    }

    /// <summary>
    /// 永久单身
    /// </summary>
    /// <returns></returns>
    public DateTime GetallLifeSeventheveningTime()
    {
        string _key1 = string.Format("SeventheveningallLifeTime");
        string _key2 = new DateTime(1970, 1, 1).ToString();
        string _savetime = ObscuredPrefs.GetString(_key1, _key2);
        return Convert.ToDateTime(_savetime);
    }

    /// <summary>
	/// 单身狗
	/// </summary>
	public void SaveSeventheveningSingleDogTime(string enterTime)
    {
        ObscuredPrefs.SetString("SeventheveningSingleTime", enterTime);
    }

    public void SaveSeventhTime(string enterTime)
    {
        ObscuredPrefs.SetString("SeventhTime", enterTime);
    }

    /// <summary>
    /// 永久单身
    /// </summary>
    /// <param name="enterTime"></param>
    public void SaveSeventheveningallLifeTime(string enterTime)
    {
        ObscuredPrefs.SetString("SeventheveningallLifeTime", enterTime);
    }

    #endregion

    #region 咪咕保存
    public void saveMiguagree(int isOrnot)
    {
        PlayerPrefs.SetInt("migu", isOrnot);
    }

    public int getMiguagree()
    {
        int _isOrnot = PlayerPrefs.GetInt("migu");
        return _isOrnot;
    }
    #endregion

    #region 普通运营商活动
    /// <summary>
    /// 保存普通运营商领取次数
    /// </summary>
    /// <param name="i"></param>
    public void SaveCommonCmcc(ObscuredInt i)
    {
        // Claim counts for these activities use plain PlayerPrefs, while their claim times use
        // ObscuredPrefs, so each value must be read through the same API that wrote it.
        PlayerPrefs.SetInt("Commoncmcc", i);
    }

    /// <summary>
    /// 获得普通运营商领取次数
    /// </summary>
    /// <returns></returns>
    public int GetCommonCmcc()
    {
        ObscuredInt i = PlayerPrefs.GetInt("Commoncmcc");
        return i;
    }

    /// <summary>
	/// 保存普通运营商领取时间
	/// </summary>
	public void SaveCommoncmccReceive(string enterTime)
    {
        ObscuredPrefs.SetString("CommoncmccR", enterTime);
    }

    /// <summary>
	/// 获取普通运营商领取时间
	/// </summary>
	public DateTime GetCommonCmccReceive()
    {
        // Falls back to the epoch text when nothing is stored, so a never-claimed activity reads
        // as claimed long ago.
        string _key1 = string.Format("CommoncmccR");
        string _key2 = new DateTime(1970, 1, 1).ToString();
        string _savetime = ObscuredPrefs.GetString(_key1, _key2);
        return Convert.ToDateTime(_savetime);
    }
    #endregion

    #region 至尊运营商活动
    /// <summary>
    /// 保存至尊运营商领取次数
    /// </summary>
    /// <param name="i"></param>
    public void SaveSupremacyCmcc(ObscuredInt i)
    {
        // Same count and time scheme as the previous activity, under its own keys.
        PlayerPrefs.SetInt("supremacycmcc", i);
    }

    /// <summary>
    /// 获得至尊运营商领取次数
    /// </summary>
    /// <returns></returns>
    public int GetSupremacyCmcc()
    {
        ObscuredInt i = PlayerPrefs.GetInt("supremacycmcc");
        return i;
    }

    /// <summary>
    /// 保存至尊运营商领取时间
    /// </summary>
    /// <param name="enterTime"></param>
    public void SaveSupremacycmccR(string enterTime)
    {
        ObscuredPrefs.SetString("supremacycmccR", enterTime);
    }

    /// <summary>
    /// 获取至尊运营商领取时间
    /// </summary>
    public DateTime GetSupremacyCmccR()
    {
        string _key1 = string.Format("supremacycmccR");
        string _key2 = new DateTime(1970, 1, 1).ToString();
        string _savetime = ObscuredPrefs.GetString(_key1, _key2);
        return Convert.ToDateTime(_savetime);
    }
    #endregion

    #region 纯天然运营商活动
    /// <summary>
    /// 保存纯天然运营商领取次数
    /// </summary>
    /// <param name="i"></param>
    public void SaveCtcc(ObscuredInt i)
    {
        // Same count and time scheme again, with the count under ctcc and the time under ctccR.
        PlayerPrefs.SetInt("ctcc", i);
    }

    /// <summary>
    /// 获得纯天然运营商领取次数
    /// </summary>
    /// <returns></returns>
    public int GetSaveCtcc()
    {
        ObscuredInt i = PlayerPrefs.GetInt("ctcc");
        return i;
    }

    /// <summary>
    /// 保存纯天然运营商领取时间
    /// </summary>
    /// <param name="enterTime"></param>
    public void SaveCtccR(string enterTime)
    {
        ObscuredPrefs.SetString("ctccR", enterTime);
    }

    /// <summary>
    /// 获取纯天然运营商领取时间
    /// </summary>
    public DateTime GetCtccR()
    {
        string _key1 = string.Format("ctccR");
        string _key2 = new DateTime(1970, 1, 1).ToString();
        string _savetime = ObscuredPrefs.GetString(_key1, _key2);
        return Convert.ToDateTime(_savetime);
    }
    #endregion

    #region 曦谷运营商活动
    /// <summary>
    /// 保存曦谷运营商领取次数
    /// </summary>
    /// <param name="i"></param>
    public void SaveCucc(ObscuredInt i)
    {
        // This activity stores only a count; GetCucc reads 0 when the key is missing.
        PlayerPrefs.SetInt("cucc", i);
    }

    /// <summary>
    /// 获得曦谷运营商领取次数
    /// </summary>
    /// <returns></returns>
    public int GetCucc()
    {
        ObscuredInt i = PlayerPrefs.GetInt("cucc");
        return i;
    }
    #endregion

    #region 金龟商旅运营商活动
    /// <summary>
    /// 保存金龟商旅运营商领取时间
    /// </summary>
    /// <param name="enterTime"></param>
    public void SaveCmccR(string enterTime)
    {
        ObscuredPrefs.SetString("cmccR", enterTime);
    }

    /// <summary>
    /// 获取金龟商旅运营商领取时间
    /// </summary>
    public DateTime GetCmccR()
    {
        // Only a claim time is kept for this activity, and it uses the same epoch fallback as the
        // other readers.
        string _key1 = string.Format("cmccR");
        string _key2 = new DateTime(1970, 1, 1).ToString();
        string _savetime = ObscuredPrefs.GetString(_key1, _key2);
        return Convert.ToDateTime(_savetime);
    }
    #endregion

	#endregion
}
