/*
 * Tests what the battle HUD shows per mode and in reply to game events: the panels each mode adds
 * and the items it hides, the event mask, endless score pop-ups, drop and drone texts, the collect
 * panel, the wave banner, the cat-dog score, first blood, the gold position and the tips object.
 * Each case opens a battle through OpenBattle, then sends vp_GlobalEvent messages or calls
 * BattleUIManager directly, and runs PlayerLoop frames so that timed elements appear or expire
 * before reading HUD children by path.
 */
using System.Collections.Generic;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BattleHudTests : BattleTest
{
	/// <summary>
	/// Names removed from the HUD's children before comparing, so the first assert sees only the
	/// panels a mode adds; Except also folds duplicate names, so two panels of one name count once.
	/// </summary>
	static readonly string[] LayoutChildren = { "itemManager", "BigSkill", "wp_change", "DropBg", "DroneSkillText", "ReloadSpecialBullet", "addBulletButton", "fireButton", "crouchButton", "leftDirection", "rightDirection", "hitHead(Clone)", "hitDead(Clone)", "waring(Clone)", "BossUI", "ZombieAttack" };
	/// <summary>
	/// Only these paths are checked for being inactive, so a row's hidden list must name exactly
	/// the inactive ones among them.
	/// </summary>
	static readonly string[] Items = { "itemManager", "itemManager/item_1", "itemManager/item_3", "itemManager/item_4", "itemManager/item_5", "BigSkill", "wp_change/wp_change_button", "DropBg", "ReloadSpecialBullet" };

	/// <summary>
	/// Both lists are space-separated and sorted before comparing, so order in a row does not
	/// matter; E_Pvp, for example, should add only PvpCountPanel(Clone) and hide item_3, item_5,
	/// BigSkill and DropBg.
	/// </summary>
	[Theory]
	[InlineData(EN_MODETYPE.E_Adventure, "GoldenTopPanel(Clone) GunSkill", "itemManager/item_5")]
	[InlineData(EN_MODETYPE.E_Infinite, "GunSkill highestScore(Clone) ScoreDes(Clone) waveDes(Clone)", "itemManager/item_5")]
	[InlineData(EN_MODETYPE.E_Golden1, "GoldenTopPanel(Clone) GunSkill UIMask waveDes(Clone)", "itemManager BigSkill wp_change/wp_change_button DropBg ReloadSpecialBullet")]
	[InlineData(EN_MODETYPE.E_Golden3, "GoldenTopPanel(Clone) GunSkill", "itemManager BigSkill DropBg ReloadSpecialBullet")]
	[InlineData(EN_MODETYPE.E_Balloon, "CatDogScorePanel(Clone) GoldenTopPanel(Clone) GunSkill", "itemManager BigSkill wp_change/wp_change_button DropBg ReloadSpecialBullet")]
	[InlineData(EN_MODETYPE.E_PvpAsyn, "GoldenTopPanel(Clone) GunSkill UIMask", "itemManager/item_1 itemManager/item_3 itemManager/item_4 BigSkill DropBg")]
	[InlineData(EN_MODETYPE.E_Pve, "GunSkill PveScorePanel(Clone) UIMask", "itemManager/item_5 BigSkill")]
	[InlineData(EN_MODETYPE.E_Pvp, "PvpCountPanel(Clone)", "itemManager/item_3 itemManager/item_5 BigSkill DropBg")]
	public void EachModeBuildsItsPanelsAndHidesItsItems(EN_MODETYPE mode, string panels, string hidden)
	{
		OpenBattle(mode);
		// The checks come 35 frames after Start, so they see the HUD as it stands then.
		PlayerLoop.RunFrames(35);

		// Ordinal sorting keeps the comparison independent of the current culture.
		Assert.Equal(Sorted(panels.Split(' ')), Sorted(Hud.Cast<Transform>().Select(t => t.name).Except(LayoutChildren)));
		Assert.Equal(Sorted(hidden.Split(' ')), Sorted(Items.Where(p => !Hud.Find(p).gameObject.activeSelf)));
		// Assert.False takes the GameObject through Unity's bool conversion, so it passes when
		// Find gives null.
		Assert.False(GameObject.Find("eventImage"));
		Assert.False(Hud.Find("DroneSkillText").gameObject.activeSelf);
	}

	[Fact]
	public void EventMaskYieldsToTheTypeThatShowedIt()
	{
		OpenBattle(EN_MODETYPE.E_Adventure);
		BattleUIManager ui = BattleUIManager.Instance;
		// The mask is reached through its parent with Transform.Find, which also finds a child
		// while it is inactive, unlike GameObject.Find.
		GameObject mask = GameObject.Find("eventPanel").transform.Find("eventImage").gameObject;

		// Shown for E_Pause, the mask is expected to stay after a hide of type E_HP and go after
		// one of type E_Reborn; the calls with no type then show and hide it.
		ui.HideEventMask(false, BattleUIManager.HideMaskType.E_Pause);
		ui.HideEventMask(true, BattleUIManager.HideMaskType.E_HP);
		Assert.True(mask.activeSelf);
		ui.HideEventMask(true, BattleUIManager.HideMaskType.E_Reborn);
		Assert.False(mask.activeSelf);
		ui.HideEventMask(false);
		Assert.True(mask.activeSelf);
		ui.HideEventMask(true);
		Assert.False(mask.activeSelf);
	}

	[Fact]
	public void EndlessKillShowsItsScoreAndTheTotal()
	{
		SaveManager.Instance.SetMaxScrollLevelScore("maxInfinite", 900);
		// -1 marks that nothing was sent, so the expected 0 proves SETSCORE fired; the handler is
		// registered before OpenBattle to catch a send made while the battle starts.
		int sentScore = -1;
		vp_GlobalCallback<int> onScore = s => sentScore = s;
		vp_GlobalEvent<int>.Register(EventName.SETSCORE, onScore);
		OpenBattle(EN_MODETYPE.E_Infinite);
		vp_GlobalEvent<int>.Unregister(EventName.SETSCORE, onScore);
		Assert.Equal(0, sentScore);
		Assert.Equal("900", TextAt(Hud, "highestScore(Clone)/scoreText"));
		Assert.Equal("0", TextAt(Hud, "ScoreDes(Clone)/Score"));

		EndlessCalculation.Instance.TotalScore = 120;
		// The boss flag and the middle argument choose the caption, and the last argument is the
		// number shown after "+"; the three sends give one pop-up each, in order.
		vp_GlobalEvent<EnemyModel, int, int>.Send(EventName.SCORE_SHOW, new EnemyModel { m_isBoss = true }, 1, 30);
		vp_GlobalEvent<EnemyModel, int, int>.Send(EventName.SCORE_SHOW, new EnemyModel(), 1, 20);
		vp_GlobalEvent<EnemyModel, int, int>.Send(EventName.SCORE_SHOW, new EnemyModel(), 0, 10);

		Assert.Equal(new[] { "消灭BOSS积分 +30", "要害伤害积分 +20", "连续消灭积分 +10" }, PopUps());
		// The total reads 130, the 120 set above plus the 10 of the last send, not 180, the sum of
		// all three.
		Assert.Equal("130", TextAt(Hud, "ScoreDes(Clone)/Score"));
		// After 95 frames every pop-up is expected to be gone.
		PlayerLoop.RunFrames(95);
		Assert.Empty(PopUps());

		// The label is held before the reset; after PlayerLoop.Reset a new kill must leave it at
		// 130.
		Text total = Hud.Find("ScoreDes(Clone)/Score").GetComponent<Text>();
		PlayerLoop.Reset();
		vp_GlobalEvent<EnemyModel, int, int>.Send(EventName.SCORE_SHOW, new EnemyModel(), 0, 50);
		Assert.Equal("130", total.text);
	}

	[Fact]
	public void StoryDropShowsOnlyItemsOfTypeTwoAndDroneTextOnlyInDebug()
	{
		OpenBattle(EN_MODETYPE.E_Adventure);
		// Three drops are sent, but only one pop-up is expected: item 8001 with its count of 2.
		vp_GlobalEvent<DropItem>.Send(EventName.DROPITEM, new DropItem { itemId = 8001, itemCount = 2 });
		vp_GlobalEvent<DropItem>.Send(EventName.DROPITEM, new DropItem { itemId = 8002, itemCount = 1 });
		vp_GlobalEvent<DropItem>.Send(EventName.DROPITEM, new DropItem { itemId = 7001, itemCount = 1 });
		Assert.Equal(new[] { "获得 手雷*2" }, PopUps());

		vp_GlobalEvent.Send(EventName.CREATE_DRONE_SKILL);
		Assert.NotNull(Hud.Find("DroneSkill"));
		vp_GlobalEvent<ObscuredBool, ObscuredString>.Send(EventName.SHOW_DRONE_SKILL_TEXT, true, "无人机");
		// The text stays hidden while debug is off, even when shown with true.
		Assert.False(Hud.Find("DroneSkillText").gameObject.activeSelf);
		// The battle is not reopened, so the switch is expected to be read when the event arrives,
		// not at OpenBattle.
		FunctionSwitch.m_isDebug = true;
		vp_GlobalEvent<ObscuredBool, ObscuredString>.Send(EventName.SHOW_DRONE_SKILL_TEXT, true, "无人机");
		Assert.True(Hud.Find("DroneSkillText").gameObject.activeSelf);
		Assert.Equal("无人机", TextAt(Hud, "DroneSkillText"));
	}

	[Fact]
	public void CollectPanelNeedsTheActivityAndLevelTen()
	{
		// Key index 9 is the tenth level, since indices start at 0; the panel should be placed
		// only when that level is cleared and the activity is open, and is at zero otherwise.
		PlayerPrefs.SetInt("Mode0LevelStates9", 1);
		SaveManager.Instance.LoadModeData();
		foreach (bool open in new[] { false, true })
		{
			GlobalData.CollectActOpen = open;
			OpenBattle(EN_MODETYPE.E_Adventure);
			Assert.Equal(open ? new Vector3(-378f, 58f, 0f) : Vector3.zero, BattleUIManager.Instance.GetCollectPanelPosition());
		}
		PlayerPrefs.SetInt("Mode0LevelStates9", 0);
		SaveManager.Instance.LoadModeData();
		OpenBattle(EN_MODETYPE.E_Adventure);
		Assert.Equal(Vector3.zero, BattleUIManager.Instance.GetCollectPanelPosition());
	}

	[Fact]
	public void WaveBannerSendsStartBornWhenItEnds()
	{
		OpenBattle(EN_MODETYPE.E_Infinite);
		int born = 0;
		vp_GlobalCallback onBorn = () => born++;
		vp_GlobalEvent.Register(EventName.START_BORN, onBorn);

		// After 80 frames the banner is still up (wave 1, target 5, eventImage active) and
		// START_BORN has not fired; 15 more frames end it, fire the event once and destroy both
		// clones.
		vp_GlobalEvent.Send(EventName.PLAYER_FIRST_ARRIVED);
		PlayerLoop.RunFrames(80);
		Assert.True(GameObject.Find("eventImage"));
		Assert.Equal("坚持到第5波", TextAt(Hud, "EndlessAward(Clone)/describe"));
		Assert.Equal("1", TextAt(Hud, "nextLevelBegin(Clone)/nextLevelT"));
		Assert.Equal("1", TextAt(Hud, "waveDes(Clone)/waveT"));
		Assert.Equal(0, born);

		PlayerLoop.RunFrames(15);
		// Unregistered before the asserts so a failure cannot leave the handler for later tests.
		vp_GlobalEvent.Unregister(EventName.START_BORN, onBorn);
		Assert.Equal(1, born);
		Assert.Null(Hud.Find("nextLevelBegin(Clone)"));
		Assert.Null(Hud.Find("EndlessAward(Clone)"));

		// With the count at 15 the target reads 20, five beyond it, as the first banner read 5.
		GlobalLevelData.Instance.m_scrollLevelCount = 15;
		vp_GlobalEvent.Send(EventName.PLAYER_FIRST_ARRIVED);
		Assert.Equal("坚持到第20波", TextAt(Hud, "EndlessAward(Clone)/describe"));
	}

	[Fact]
	public void CatDogScoreAndFirstBloodShowForTheirTime()
	{
		OpenBattle(EN_MODETYPE.E_Balloon);
		vp_GlobalEvent<int>.Send(EventName.CREATE_CATDOG_SCORE, 7);
		Assert.Equal("积分 + 7", TextAt(Hud, "catDogScoreText"));
		// The cat-dog score text is destroyed within 110 frames, while the first-blood object is
		// only hidden, after 16.
		PlayerLoop.RunFrames(110);
		Assert.Null(Hud.Find("catDogScoreText"));

		OpenBattle(EN_MODETYPE.E_Pvp);
		GameObject blood = Hud.Find("PvpCountPanel(Clone)/PvpABlood").gameObject;
		vp_GlobalEvent.Send(EventName.PVP_FIRST_BLOOD);
		Assert.True(blood.activeSelf);
		PlayerLoop.RunFrames(16);
		Assert.False(blood.activeSelf);
	}

	[Fact]
	public void GoldPositionFollowsTheMode()
	{
		OpenBattle(EN_MODETYPE.E_Adventure);
		// The gold target is (-100, -88, 0) in adventure and zero in PvP.
		Assert.Equal(new Vector3(-100f, -88f, 0f), BattleUIManager.Instance.GetGoldPosition());

		OpenBattle(EN_MODETYPE.E_Pvp);
		Assert.Equal(Vector3.zero, BattleUIManager.Instance.GetGoldPosition());
	}

	[Fact]
	public void TipsObjectIsReused()
	{
		OpenBattle(EN_MODETYPE.E_Adventure);
		BattleUIManager.Instance.ShowTips("icon/item/8001", "小心");
		BattleUIManager.Instance.ShowTips3D("icon/item/8003", "快跑", Vector3.one);

		// Single throws on zero or two matches, so both calls must share one Tips(Clone), which
		// holds the second call's text and icon.
		Transform tips = Hud.Cast<Transform>().Single(t => t.name == "Tips(Clone)");
		Assert.Equal("快跑", TextAt(tips, "text"));
		Assert.Equal("icon/item/8003", tips.Find("pic").GetComponent<Image>().sprite.name);
	}

	static string[] Sorted(IEnumerable<string> names)
	{
		return names.OrderBy(n => n, System.StringComparer.Ordinal).ToArray();
	}

	static string[] PopUps()
	{
		// The Score texts of all EnemyScore(Clone) children, in HUD child order.
		return Hud.Cast<Transform>().Where(t => t.name == "EnemyScore(Clone)").Select(t => TextAt(t, "Score")).ToArray();
	}
}
