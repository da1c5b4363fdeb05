using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using CodeStage.AntiCheat.ObscuredTypes;
using GameDefine;
using UnityEngine;
using Xunit;

/// <summary>
/// SaveManager's records: each is set, the prefs file is reloaded as after a restart, and read back.
/// </summary>
public class SaveManagerTests : GameTest
{
	static SaveManager Save
	{
		// Reads Instance on each access, so after Restart the tests use whatever instance is
		// current then.
		get { return SaveManager.Instance; }
	}

	[Fact]
	public void ModeProgressSurvivesRestart()
	{
		// Mode data must be loaded before the level records are written, or the saves have no mode
		// group to fill.
		Save.LoadModeData();
		Save.saveLevelStatus(5, (int)LevelStatus.complete);
		Save.saveLevelStar(5, 3);
		Save.saveLevelBox(5, 1);
		// Mode 3 comes after mode 2, which has no levels: its progress must still load.
		Save.SetModeLevel(EN_MODETYPE.E_Pve, 2, 1);
		Restart();
		Save.LoadModeData();
		Assert.Equal((int)LevelStatus.complete, (int)Save.loadLevelStatusForLevel(5));
		// Level 0 reads 1 without ever being saved, a first-level default.
		Assert.Equal(1, (int)Save.loadLevelStatusForLevel(0));
		Assert.Equal(3, Save.loadLevelStarForLevel(5));
		// The box array is zero-based, so level 5's box sits at index 4, while the star and status
		// reads take the level number itself.
		Assert.Equal(1, Save.loadLevelBox()[4]);
		Assert.Equal(3, Save.GetAllStarCount());
		// Completing level 5 makes it the general highest passed level, the general highest level,
		// and the overall highest level.
		Assert.Equal((5, 5, 5), (Save.getGeneralMaxPassLevel(), Save.getGeneralMaxLevel(), Save.GetMaxLevel()));
		Assert.Equal(1, Save.ModeGroup[(int)EN_MODETYPE.E_Pve].LevelStates[1]);
	}

	[Fact]
	public void ModeDataCompatibleMovesAndSwapsTheSecondRange()
	{
		Save.LoadModeData();
		ModeData story = Save.ModeGroup[(int)EN_MODETYPE.E_Adventure];
		story.LevelStates[40] = 2;
		story.LevelStars[40] = 3;
		story.LevelStates[21] = 1;
		story.LevelStates[41] = 2;
		story.LevelStars[41] = 1;
		story.LevelStates[22] = 2;
		// Traced: level 40's state 2 and 3 stars move to 20, and 40 is cleared. Levels 21 and 41
		// trade places: 21 gets state 2 with 1 star, and 41 gets state 1 with 0 stars.
		Save.ModeDataCompatible();
		Restart();
		Save.LoadModeData();
		story = Save.ModeGroup[(int)EN_MODETYPE.E_Adventure];
		// 20 locked, 40 not: moved down. 21 and 41 both open: swapped. 42 locked: 22 left alone.
		Assert.Equal(new[] { 2, 2, 2, 0, 1, 0 }, new[] { 20, 21, 22, 40, 41, 42 }.Select(i => story.LevelStates[i]));
		Assert.Equal(new[] { 3, 1, 0, 0 }, new[] { 20, 21, 40, 41 }.Select(i => story.LevelStars[i]));
	}

	[Fact]
	public void GoldenTimesSurviveRestart()
	{
		// The dictionary is cleared so InitGoldenTimes fills it again from defaults or saved
		// values, not from earlier data.
		Save.GoldenTimesDict.Clear();
		Save.InitGoldenTimes();
		Assert.Equal((1, 3), ((int)Save.LoadGoldenTimes(EN_MODETYPE.E_Golden1), (int)Save.LoadGoldenTimes(EN_MODETYPE.E_Balloon)));
		// Saving adds to the count and returns the new total, 1 + 2 = 3; a mode without golden
		// times, like Pvp, returns 0.
		Assert.Equal(3, (int)Save.SaveGoldenTimes(EN_MODETYPE.E_Golden1, 2));
		Assert.Equal(0, (int)Save.SaveGoldenTimes(EN_MODETYPE.E_Pvp, 2));
		var entered = new DateTime(2026, 12, 1, 8, 30, 0);
		// The time has whole seconds, so it survives being stored as a string.
		Save.SaveGoldenTimesEnterTime(EN_MODETYPE.E_Golden1, entered.ToString());
		Save.SaveGoldenTimesBuyCount(EN_MODETYPE.E_Golden1, 4);
		Restart();
		Save.GoldenTimesDict.Clear();
		Save.InitGoldenTimes();
		Assert.Equal(3, (int)Save.LoadGoldenTimes(EN_MODETYPE.E_Golden1));
		Assert.Equal(entered, Save.LoadGoldenTimesEnterTime(EN_MODETYPE.E_Golden1));
		// Golden3 was never bought, so it reads its default of 1.
		Assert.Equal((4, 1), (Save.LoadGoldenTimesBuyCount(EN_MODETYPE.E_Golden1), Save.LoadGoldenTimesBuyCount(EN_MODETYPE.E_Golden3)));
		Save.ResetGoldenTimes();
		// A reset puts both the count and the buy count back to 1.
		Assert.Equal((1, 1), ((int)Save.LoadGoldenTimes(EN_MODETYPE.E_Golden1), Save.LoadGoldenTimesBuyCount(EN_MODETYPE.E_Golden1)));
	}

	[Fact]
	public void RankRecordsSurviveRestart()
	{
		Save.SaveRankData(new RankData { m_nikeName = "老王" });
		// The award list holds the same object twice and an empty list, so duplicates and an empty
		// list must both come back intact.
		Save.SaveArrayRank(new List<RankData> { new RankData { m_nikeName = "a" }, new RankData { m_nikeName = "b" } });
		var award = new ObjectInfo { objectType = EN_ObjectType.ObjectItem, objectId = 8001, objectNum = 2 };
		Save.SaveNetAwards(new List<ST_NETRANKAWARD>
		{
			new ST_NETRANKAWARD { awards = new List<ObjectInfo> { award, award } },
			new ST_NETRANKAWARD { awards = new List<ObjectInfo>() },
		});
		ST_POWERSTAGE[] stages = Save.LoadPowerStage();
		stages[1].m_state = 1;
		Save.SavePowerStage(stages);
		ST_RANKAWARD[] ranks = Save.LoadRankAward();
		ranks[2].m_state = 1;
		Save.SaveRankAward(ranks);
		Restart();
		Assert.Equal("老王", Save.LoadRankData().m_nikeName);
		Assert.Equal(new[] { "a", "b" }, Save.LoadArrayRank().Select(r => r.m_nikeName));
		List<ST_NETRANKAWARD> awards = Save.LoadNetAwards();
		Assert.Equal((2, EN_ObjectType.ObjectItem, 8001, 2), (awards[0].awards.Count, awards[0].awards[1].objectType, awards[0].awards[1].objectId, (int)awards[0].awards[1].objectNum));
		Assert.Empty(awards[1].awards);
		stages = Save.LoadPowerStage();
		// Stage 1's fixed data comes from configuration; only the state of 1 was saved by the
		// test.
		Assert.Equal((2, 10, 3002, "坚持到第10波", 1), (stages[1].m_id, stages[1].m_wave, stages[1].m_rewardID, stages[1].m_describe, stages[1].m_state));
		ST_RANKAWARD[] again = Save.LoadRankAward();
		// Ranks were reloaded after a restart, yet rank 3 keeps its reward, so rolled rewards are
		// saved and not rolled again.
		Assert.Equal((1, ranks[3].m_rewardID), (again[2].m_state, again[3].m_rewardID));
	}

	[Fact]
	public void LoadRankAwardRollsRewardsOnFirstUse()
	{
		ST_RANKAWARD[] ranks = Save.LoadRankAward();
		// On first use with no guns owned, ranks 0 and 4 get the fixed rewards 10100 and 10500,
		// and rank 5 has no reward and state 3.
		Assert.Equal(10100, ranks[0].m_rewardID);
		Assert.InRange(ranks[1].m_rewardID, 10004, 10006);
		Assert.Equal(10007, ranks[2].m_rewardID);
		Assert.Equal(10500, ranks[4].m_rewardID);
		Assert.Equal((-1, 3), (ranks[5].m_rewardID, ranks[5].m_state));
		// Owning guns 1306 and 1106 keeps the rolled rewards of ranks 1 and 5.
		Save.SaveGunData(new GunData { UniqueID = 1, WeaponID = 1306 });
		Save.SaveGunData(new GunData { UniqueID = 2, WeaponID = 1106 });
		ranks = Save.LoadRankAward();
		// With the guns owned, ranks 0 and 4 draw from the ranges 10001 to 10003 and 10010 to
		// 10012.
		Assert.InRange(ranks[0].m_rewardID, 10001, 10003);
		Assert.InRange(ranks[4].m_rewardID, 10010, 10012);
	}

	[Fact]
	public void SpendingAndPendingOrderSurviveRestart()
	{
		// Two purchases of 6 and 12.5 add up to 18.5; the order reports 18 and the honor spending
		// of 30.9 as 30, dropping the fractions.
		Save.SaveCostMoney(6);
		Save.SaveCostMoney(12.5f);
		Save.SaveHonorCostMoney(30.9f);
		Save.SaveCostDiamond(100);
		Save.SaveCostGold(50);
		Save.SaveUnUploadOrder((uint)BuyManager.EN_KindType.e_SmallDiamond, 4);
		Restart();
		pvp.RMBSynPackgeReq order = Save.GetUnUploadOrder();
		Assert.Equal(((uint)BuyManager.EN_KindType.e_SmallDiamond, 1u, 4u, (uint)EN_UnitType.UnitRMB), (order.packge_info.packge_ID, order.packge_info.packge_num, order.packge_info.cur_buy_num, order.packge_info.money_type));
		Assert.Equal((18u, 30u), (order.statistics_info.total_money, order.statistics_info.cur_money));
		Assert.Equal((100f, 50f), ((float)Save.LoadCostDiamond(), (float)Save.LoadCostGold()));
		Save.DeleteLocalOrder();
		// DeleteLocalOrder removes the order and its buy-count key, so nothing is left to upload.
		Assert.Null(Save.GetUnUploadOrder());
		Assert.False(PlayerPrefs.HasKey("UnUploadOrderBuyNum1"));
	}

	int[] OnlineStates()
	{
		// Cast to int so the states can be compared with plain arrays.
		return Save.OnlineStates.Select(s => (int)s).ToArray();
	}

	[Fact]
	public void OnlineRewardStatesStepAndSurviveRestart()
	{
		Save.LoadOnlineData();
		// Before any time is recorded, only the first reward reads 1.
		Save.CheckState();
		Assert.Equal(new[] { 1, 0, 0 }, OnlineStates());
		Save.OnlineTime = 100;
		// At 100 seconds online the first reward steps to 2 and the second to 1.
		Save.CheckState();
		Assert.Equal(new[] { 2, 1, 0 }, OnlineStates());
		Restart();
		Save.LoadOnlineData();
		Assert.Equal(new[] { 2, 1, 0 }, OnlineStates());
		Assert.Equal(100f, Save.OnlineTime);
		// A reset saves zeros, which survive the next restart.
		Save.ResetOnlineData();
		Restart();
		Save.LoadOnlineData();
		Assert.Equal(new[] { 0, 0, 0 }, OnlineStates());
	}

	[Fact]
	public void GoodsGunAndSkillRecordsSurviveRestart()
	{
		Save.RecodeBuyCount(Save.LoadSGoodById(20), 2);
		Save.SaveGunData(new GunData { UniqueID = 7, WeaponID = 1101, WeaponStar = 3, Status = 1, WeaponBreak = 2 });
		Save.SaveGunData(new GunData { UniqueID = 8, WeaponID = 1208 });
		// Deleting matches on UniqueID alone, so gun 8 goes and gun 7 stays.
		Save.DelGunData(new GunData { UniqueID = 8 });
		// Level 9 is above the skill's highest level, 3: it is saved as 1.
		Save.SaveGunSkillData(new SkillData { UniqueID = 3, WeaponID = 1208, SkillID = 503, SkillLevel = 9 });
		Restart();
		Assert.Equal(2, Save.LoadSGoodById(20).m_count);
		GunData gun = Assert.Single(Save.LoadGunData());
		Assert.Equal((1101, 3, 1, 2), (gun.WeaponID, gun.WeaponStar, gun.Status, gun.WeaponBreak));
		SkillData skill = Assert.Single(Save.LoadGunSkillData());
		Assert.Equal((1208, 503, 1), (skill.WeaponID, skill.SkillID, skill.SkillLevel));
	}

	[Fact]
	public void PlayerRecordsSurviveRestart()
	{
		Save.SavePlayerData(new P_RoleData { m_curExp = 50, m_level = 3, m_roleID = 301, m_UniqueID = 9, m_equipID = new ObscuredInt[] { 1, 2, 3, 4, 5 } });
		// The default middle element must not stop the third one from loading.
		Save.SaveWeaponData(new[] { new P_WeaponData { m_weaponID = 1101, m_level = 2, m_weaponStar = 4 }, default, new P_WeaponData { m_weaponID = 1307 } });
		Save.SaveItemData(new[] { new P_ItemData { m_itemID = 8001, m_itemNum = 3 }, default, default });
		Save.SavePlayerInfo(new P_PlayerInfo { m_Diamonds = 120, m_GoldMoney = 900, m_IsMusicClose = true, m_TouchSen = 7 });
		Save.SaveGameData(new P_GameData { m_HeadShootNum = 11, m_KillNum = 40, m_level_no_d = 2, m_level_no_s = 5 });
		Restart();
		P_RoleData role = Save.LoadPlayerData();
		Assert.Equal((50, 3, 301, 9, 5), (role.m_curExp, role.m_level, role.m_roleID, role.m_UniqueID, (int)role.m_equipID[4]));
		P_WeaponData[] weapons = Save.LoadWeapondata();
		Assert.Equal((1101, 2, 4, 1307), (weapons[0].m_weaponID, weapons[0].m_level, weapons[0].m_weaponStar, weapons[2].m_weaponID));
		Assert.Equal((8001, 3), (Save.LoadItemData()[0].m_itemID, Save.LoadItemData()[0].m_itemNum));
		P_PlayerInfo info = Save.LoadPlayerInfo();
		// The effect flag was never set and reads false.
		Assert.Equal((120, 900, true, false, 7), (info.m_Diamonds, info.m_GoldMoney, info.m_IsMusicClose, info.m_IsEffectclose, info.m_TouchSen));
		P_GameData game = Save.LoadGameData();
		Assert.Equal((11, 40, 2, 5), (game.m_HeadShootNum, game.m_KillNum, game.m_level_no_d, game.m_level_no_s));
	}

	[Fact]
	public void VersionChecksReadTheVersionList()
	{
		// 1.0.9 still uses the old configuration and 1.2.0 does not; 9.9.9 is not in the list, so
		// it gets id -1 and is not old either.
		Assert.True(Save.UseOldVersionCfg("1.0.9"));
		Assert.False(Save.UseOldVersionCfg("1.2.0"));
		Assert.False(Save.UseOldVersionCfg("9.9.9"));
		Assert.Equal((12, -1), (Save.GetVersionID("1.2.0"), Save.GetVersionID("9.9.9")));
		Save.saveGameVersion("1.2.0");
		Save.SaveOldVersion("1.0.5");
		Restart();
		Assert.Equal(("1.2.0", "1.0.5"), (Save.loadGameVersion(), Save.LoadOldVersion()));
	}

	[Fact]
	public void DailyRecordsSurviveRestartAndANewDayClearsThem()
	{
		SignInManager.m_lastYear = 2026;
		SignInManager.m_signDay = 4;
		Save.saveSignInDate();
		Save.saveIsGuide(1);
		LuckBagManager.setNumber(6);
		Save.saveLuckBag();
		Save.addDailyDataByType(DailyDataType.failed, 2);
		Save.SaveCdKeyInDB("ABC123");
		Save.saveMissionAwardDataById(1, true);
		Save.saveMissionIsStartById(1, true);
		Save.saveLastGetVipAwardDate(new DateTime(2026, 3, 7));
		Save.SaveAttMonthDay();
		Restart();
		// Zeroing the statics first proves the next load is what brings 2026 and 4 back.
		SignInManager.m_lastYear = SignInManager.m_signDay = 0;
		Save.loadSignInDate();
		Assert.Equal((2026, 4), (SignInManager.m_lastYear, SignInManager.m_signDay));
		Save.ClearSignInDate();
		Save.loadSignInDate();
		Assert.Equal((0, 0), (SignInManager.m_lastYear, SignInManager.m_signDay));
		Save.loadLuckBag();
		Assert.Equal((1, 6, 2), (Save.loadIsGuide(), LuckBagManager.getNumber(), Save.loadDailyDataByType(DailyDataType.failed)));
		Assert.True(Save.IsHaveCdKeyInDB("ABC123"));
		Assert.False(Save.IsHaveCdKeyInDB("XYZ"));
		// The login award date was never saved and reads the Unix epoch.
		Assert.Equal((new DateTime(2026, 3, 7), new DateTime(1970, 1, 1)), (Save.getLastGetVipAwardDate(), Save.GetLastLogin1AwardDate()));
		Assert.True(Save.IsAttToday());
		// Afterwards the failed count reads 0 and both mission flags read false, while the guide
		// flag and luck bag were checked to survive.
		Save.checkTodayDayOfYear();
		Assert.Equal(0, Save.loadDailyDataByType(DailyDataType.failed));
		Assert.False(Save.getMissionAwardDataById(1) || Save.getMissionIsStartById(1));
	}

	[Fact]
	public void EndlessBestScoreIsKeptAndCommittedToTheMarchBoard()
	{
		GameServer.Server server = StartServer();
		MarchManager.Instance.m_isMarchunlock = MarchManager.Instance.m_isMarchProcess = true;
		RankManager.Instance.PlayerRankData.m_nikeName = "老王";
		GlobalLevelData level = GlobalLevelData.Instance;
		(level.m_endlessScore, level.START_LEVEL, level.m_scrollLevelCount) = (300, 4, 9);
		try
		{
			Save.SaveMaxScrollLevel("maxInfinite", 9);
			// Saving the highest level alone sends nothing to the march board.
			Assert.Empty((JsonArray)server.State["march"]);
			Save.SaveMaxScrollLevelScore("maxInfinite", true);
			// A lower second score keeps the best of 300 and adds no second run to the board.
			level.m_endlessScore = 100;
			Save.SaveMaxScrollLevelScore("maxInfinite", true);
			Restart();
			Assert.Equal((300, 9, 5, 10), (Save.GetMaxScrollLevelScore("maxInfinite"), Save.GetMaxScrollLevel("maxInfinite"), Save.GetStarTwaveNum("maxInfinite"), Save.GetCurTwaveNum("maxInfinite")));
			JsonNode run = Assert.Single((JsonArray)server.State["march"]);
			Assert.Equal(("老王", 300, 10), ((string)run["name"], (int)run["score"], (int)run["wave"]));
		}
		finally
		{
			// Static unlock flags and level fields are restored even when an assert fails, so
			// other tests do not inherit them.
			MarchManager.Instance.m_isMarchunlock = MarchManager.Instance.m_isMarchProcess = false;
			(level.m_endlessScore, level.START_LEVEL, level.m_scrollLevelCount) = (0, 0, 0);
		}
	}

	[Fact]
	public void PvpPveActivityAndCarrierRecordsSurviveRestart()
	{
		var day = new DateTime(2026, 12, 13, 9, 0, 0);
		// A name with a space, an ampersand and non-ASCII characters must come back unchanged.
		Save.SavePlayerNetName("老 王&1");
		Save.SavePlayerDivision(3);
		Save.SaveForTheLastTime(EN_MODETYPE.E_Pvp, day.ToString());
		Save.SavePveProgress(1, 2, 5);
		Save.SavePveProgressReward(1, 2, 5);
		Save.IntializeDrone(102);
		Save.SaveActiveScore(PopGiftManager.ActiveType.EnmActiveTypeChineseValentine, 40);
		Save.SaveTimedWpnTime(9001, day);
		Save.SaveTimedWpnData(9001);
		Save.SaveHonor(55.5f);
		Save.SaveDebris(1101, 7);
		Save.SaveHonorShopBuyNum(1101, 2);
		Save.ResetTurnActDay();
		// The reset and one deduction leave the count at 8.
		Save.DeductTurnActCount();
		Save.SignInSystemInitData();
		Save.SaveSeventhTime(day.ToString());
		Save.saveMiguagree(1);
		Save.SaveCommonCmcc(1);
		Save.SaveCommoncmccReceive(day.ToString());
		// The supreme claim date is one day after the common one, so a mix-up of the two keys
		// would show in the asserts.
		Save.SaveSupremacycmccR(day.AddDays(1).ToString());
		Restart();
		Assert.Equal(("老 王&1", 3, day), (Save.GetPlayerNetName(), Save.GetPlayerDivision(), Save.GetForTheLastTime(EN_MODETYPE.E_Pvp)));
		Assert.Equal(5, (int)Save.GetPveProgress(1, 2));
		Assert.True(Save.IsPveProgressReward(1, 2, 5));
		Assert.Equal((1, 102, true), (Save.LoadDroneData(102), Save.CurDrone(), Save.HaveDrone(102)));
		Assert.Equal(40, (int)Save.LoadActiveScore(PopGiftManager.ActiveType.EnmActiveTypeChineseValentine));
		// A timed weapon's expiry is 24 hours after the time saved for it.
		Assert.Equal((9001, day.AddHours(24)), ((int)Save.CurTimedWpn(), Save.GetTimedWpnTime(9001)));
		Assert.True(Save.HaveTimedWpn(9001));
		Assert.Equal((55.5f, 8), ((float)Save.GetHonor(), (int)Save.GetTurnActCount()));
		Assert.Equal((7, 2), ((int)Save.GetDebris(1101), (int)Save.GetHonorShopBuyNum(1101)));
		Assert.Equal(new DateTime(1970, 1, 1), Save.GetSignInSystemTime());
		Assert.Equal((day, 1), (Save.GetSeventhTime(), Save.getMiguagree()));
		Assert.Equal((1, day, day.AddDays(1)), (Save.GetCommonCmcc(), Save.GetCommonCmccReceive(), Save.GetSupremacyCmccR()));
		// Expiring the weapon removes it from both the ownership check and the list of all timed
		// weapons.
		Save.ExpireTimedWpn(9001);
		Assert.False(Save.HaveTimedWpn(9001));
		Assert.Empty(Save.LoadAllTimedWpnData());
	}

	[Fact]
	public void ResetLuckValueClearsTheLuckAndTheFinalReward()
	{
		Save.SaveLuckyValue(2, 70);
		// The two saves add up to 120, which is capped at 100.
		Save.SaveLuckyValue(2, 50);
		Assert.Equal(100f, (float)Save.GetLuckyValue(2));
		// Set by hand, since the test reads this key directly to see the reset.
		PlayerPrefs.SetInt("GetFinalReward2", 1);
		Save.ResetLuckValue(2);
		// Reads 0 with a default of -1, so the reset writes 0 rather than deleting the key.
		Assert.Equal((0f, 0), ((float)Save.GetLuckyValue(2), PlayerPrefs.GetInt("GetFinalReward2", -1)));
	}
}
