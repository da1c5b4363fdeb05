/*
 * Tests the battle HUD's buttons: which controls are enabled under the saved level states, when
 * the FPS label shows a rate, what each exit button reports and leaves in the shared statics, what
 * the pause exit does in each mode, and the energy cost label. Each case opens a fresh battle
 * through OpenBattle, drives it by invoking onClick or running PlayerLoop frames, and reads HUD
 * components by path. Statics that a test changes are preset just before the click they concern,
 * and BattleTest's Dispose puts the mode, level, debug switch and collect flag back.
 */
using System.Collections.Generic;
using System.Threading;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BattleControlsTests : BattleTest
{
	/// <summary>
	/// An empty path means the HUD root itself, which carries the Joystick; a path missing from the
	/// layout makes Find give null, so the test fails with an exception, not a false answer.
	/// </summary>
	static bool Usable<T>(string path) where T : Behaviour
	{
		return (path == "" ? Hud : Hud.Find(path)).GetComponent<T>().enabled;
	}

	/// <summary>
	/// Status j goes under key "Mode0LevelStates" + j, so the first value is level index 0;
	/// LoadModeData runs after all keys are written, so the next OpenBattle sees the whole set.
	/// </summary>
	static void SaveStatuses(params int[] statuses)
	{
		for (int j = 0; j < statuses.Length; j++)
		{
			PlayerPrefs.SetInt("Mode0LevelStates" + j, statuses[j]);
		}
		SaveManager.Instance.LoadModeData();
	}

	[Fact]
	public void ControlsStayLockedUntilTheirTutorialLevelIsCleared()
	{
		// Indices 3 and 4 are 2 in both saves while every other index swaps between 1 and 2, so
		// each control asserted below is expected to change between the two battles.
		SaveStatuses(2, 1, 2, 2, 2, 1, 2, 1);
		OpenBattle(EN_MODETYPE.E_Adventure);
		Assert.True(Usable<Joystick>("") && Usable<AddBulletButtonPress>("addBulletButton") && Usable<FireButtonPress>("fireButton") && Usable<CrouchButtonPress>("crouchButton"));
		Assert.False(Usable<LeftDirectionButtonPress>("leftDirection") || Usable<RightDirectionButtonPress>("rightDirection"));
		Assert.True(Usable<ThrowGrenades>("itemManager/item_2") && Usable<ThrowGrenades>("itemManager/item_1"));
		Assert.False(Usable<ChangeWeapon>("wp_change/wp_change_button") || Usable<AddHpButton>("itemManager/item_3"));

		SaveStatuses(1, 2, 1, 2, 2, 2, 1, 2);
		OpenBattle(EN_MODETYPE.E_Adventure);
		Assert.False(Usable<Joystick>("") || Usable<AddBulletButtonPress>("addBulletButton") || Usable<FireButtonPress>("fireButton") || Usable<CrouchButtonPress>("crouchButton"));
		Assert.True(Usable<LeftDirectionButtonPress>("leftDirection") && Usable<ChangeWeapon>("wp_change/wp_change_button") && Usable<AddHpButton>("itemManager/item_3"));
		Assert.False(Usable<ThrowGrenades>("itemManager/item_2") || Usable<ThrowGrenades>("itemManager/item_1"));

		// unLockUIButton is called on an open battle without a new save: ids 7 and 9 are expected
		// to enable exactly the fire and reload buttons, leaving the joystick and crouch locked.
		SceneUIManager locks = Hud.GetComponent<SceneUIManager>();
		locks.unLockUIButton(7);
		locks.unLockUIButton(9);
		Assert.True(Usable<FireButtonPress>("fireButton") && Usable<AddBulletButtonPress>("addBulletButton"));
		Assert.False(Usable<Joystick>("") || Usable<CrouchButtonPress>("crouchButton"));
	}

	[Fact]
	public void FpsLabelShowsTheRateOnlyInDebug()
	{
		// With debug off, 40 frames still leave the literal "FPS", so no rate is expected to be
		// written.
		Transform label = OpenBattle(EN_MODETYPE.E_Adventure).transform.Find("fpsText");
		PlayerLoop.RunFrames(40);
		Assert.Equal("FPS", label.GetComponent<Text>().text);

		// The switch is set before the second OpenBattle so that battle starts in debug;
		// BattleTest's Dispose restores the value read at construction.
		FunctionSwitch.m_isDebug = true;
		label = OpenBattle(EN_MODETYPE.E_Adventure).transform.Find("fpsText");
		// Real time passes during the sleep while only 6 frames run; a rate of frames over that
		// time, 6 over about 0.6 s, is near 10, inside the asserted 1 to 30.
		Thread.Sleep(600);
		PlayerLoop.RunFrames(6);
		float fps = float.Parse(label.GetComponent<Text>().text);
		Assert.InRange(fps, 1f, 30f);
	}

	/// <summary>
	/// The adventure row expects levelRecord reports, the success button two joined by "|"; the
	/// async PvP row expects BaseLevel reports ending in 100 80 2, the combat powers and battle
	/// type that SetFighters writes.
	/// </summary>
	[Theory]
	[InlineData(EN_MODETYPE.E_Adventure, "levelRecord 1 1", "levelRecord 1 2", "levelRecord 1 9|LevelAction 2 0", "levelRecord 1 3")]
	[InlineData(EN_MODETYPE.E_PvpAsyn, "BaseLevel FAIL_DEAD 100 80 2", "BaseLevel FAIL_EXIT 100 80 2", "BaseLevel SUCCESS_BACK 100 80 2", "levelRecord E_PvpAsyn_1 3")]
	public void ExitButtonsReportAndLeaveTheBattle(EN_MODETYPE mode, string fail, string end, string success, string reset)
	{
		SetFighters();
		// The five arrays run in parallel by button: reports[i] is the expected analytics text
		// (none for the director and intensify buttons), toMenu whether MenuScene is queued,
		// exitFlag whether the battle counts as exited, and guided whether an adventure click
		// should set EnterChoose.m_isBattle.
		string[] buttons = { "endPanel/returnButton", "endPanel/endReturnButton", "endPanel/successButton", "pausePanel/resetButton", "endPanel/directorButton", "endPanel/intensifyButton" };
		string[] reports = { fail, end, success, reset, "", "" };
		bool[] toMenu = { true, true, true, false, true, true };
		bool[] exitFlag = { true, true, true, false, true, false };
		bool[] guided = { true, true, true, true, true, false };
		for (int i = 0; i < buttons.Length; i++)
		{
			// Each button gets a new battle, and the statics are set to the opposite of what the
			// click should leave (no next scene, scroll count 3, not exited, in battle, time
			// stopped), so every assert sees a change the click made.
			GameObject battle = OpenBattle(mode);
			GlobalLevelData.Instance.m_nextScene = null;
			GlobalLevelData.Instance.m_scrollLevelCount = 3;
			GlobalData.m_isExitFormBattle = false;
			EnterChoose.m_isBattle = false;
			PlayerDataManager.GetInstance().m_isInBattle = true;
			Time.timeScale = 0f;
			int before = Analytics.AnalyticsSdk.Reports.Count;

			battle.transform.Find(buttons[i]).GetComponent<Button>().onClick.Invoke();

			// ReportsSince joins only this click's reports with "|", so an empty entry means the
			// click sent none.
			Assert.Equal(reports[i], ReportsSince(before));
			Assert.Equal("loading", Application.loadedLevelName);
			Assert.Equal(toMenu[i] ? "MenuScene" : null, GlobalLevelData.Instance.m_nextScene);
			Assert.Equal(exitFlag[i], GlobalData.m_isExitFormBattle);
			Assert.Equal(1f, Time.timeScale);
			// m_isInBattle is expected to be the opposite of the exit flag: the reset and
			// intensify buttons keep the player in battle.
			Assert.Equal(!exitFlag[i], PlayerDataManager.GetInstance().m_isInBattle);
			Assert.Equal(0, (int)GlobalLevelData.Instance.GetScrollLevelCount());
			Assert.Equal(mode == EN_MODETYPE.E_Adventure && guided[i], EnterChoose.m_isBattle);
			// m_isLevelPass is checked only when the guide was involved, and only the success
			// button should set it.
			if (EnterChoose.m_isBattle)
			{
				Assert.Equal(buttons[i] == "endPanel/successButton", GuideSystem.Instance().m_isLevelPass);
			}
		}
	}

	/// <summary>
	/// Per mode, the exit reports and then either raises one board event and stays, or leaves for
	/// the loading scene; E_Pvp sends PVP_OVER with False and 1, still leaves, and is the only mode
	/// that should mark the game as ended.
	/// </summary>
	[Theory]
	[InlineData(EN_MODETYPE.E_Adventure, "levelRecord 1 2", "", true)]
	[InlineData(EN_MODETYPE.E_Infinite, "levelRecordInfinite E_Infinite_1 2", EventName.ENDLESS_BOARD, false)]
	[InlineData(EN_MODETYPE.E_Balloon, "levelRecordGolden E_Balloon_1 2", EventName.GOLDEN_BOARD, false)]
	[InlineData(EN_MODETYPE.E_PvpAsyn, "BaseLevel FAIL_EXIT 100 80 2", EventName.END_PVP_BOARD, false)]
	[InlineData(EN_MODETYPE.E_Pve, "levelRecordPve E_Pve_1 2", "", true)]
	[InlineData(EN_MODETYPE.E_Pvp, "", "PVP_OVER False 1", true)]
	public void PauseExitOpensTheModesBoardOrLeaves(EN_MODETYPE mode, string report, string board, bool leaves)
	{
		SetFighters();
		GameObject battle = OpenBattle(mode);
		var boards = new List<string>();
		// Every handler appends its event's name to one list, the PVP_OVER one with its obscured
		// arguments cast back to bool and int, so the list shows which events fired and how many
		// times.
		vp_GlobalCallback endless = () => boards.Add(EventName.ENDLESS_BOARD), golden = () => boards.Add(EventName.GOLDEN_BOARD), pvpBoard = () => boards.Add(EventName.END_PVP_BOARD);
		vp_GlobalCallback<ObscuredBool, ObscuredInt> pvpOver = (win, code) => boards.Add(EventName.PVP_OVER + " " + (bool)win + " " + (int)code);
		vp_GlobalEvent.Register(EventName.ENDLESS_BOARD, endless);
		vp_GlobalEvent.Register(EventName.GOLDEN_BOARD, golden);
		vp_GlobalEvent.Register(EventName.END_PVP_BOARD, pvpBoard);
		vp_GlobalEvent<ObscuredBool, ObscuredInt>.Register(EventName.PVP_OVER, pvpOver);
		int before = Analytics.AnalyticsSdk.Reports.Count;

		battle.transform.Find("pausePanel/exitButton").GetComponent<Button>().onClick.Invoke();

		// Handlers come off before the asserts, so a failing assert cannot leave them registered
		// for later tests.
		vp_GlobalEvent.Unregister(EventName.ENDLESS_BOARD, endless);
		vp_GlobalEvent.Unregister(EventName.GOLDEN_BOARD, golden);
		vp_GlobalEvent.Unregister(EventName.END_PVP_BOARD, pvpBoard);
		vp_GlobalEvent<ObscuredBool, ObscuredInt>.Unregister(EventName.PVP_OVER, pvpOver);
		Assert.Equal(report, ReportsSince(before));
		// An empty board string stands for no event at all, compared as an empty array.
		Assert.Equal(board == "" ? new string[0] : new[] { board }, boards);
		Assert.Equal(leaves ? "loading" : null, Application.loadedLevelName);
		Assert.Equal(mode == EN_MODETYPE.E_Pvp, GameModeManager.Instance.m_isGameEnd);
	}

	[Fact]
	public void EnergyLabelShowsTheLevelsCostOrHides()
	{
		// Level 1, the level Dispose restores after each test, shows its cost as "-5"; at level 2
		// the whole Energy object is hidden.
		Transform energy = OpenBattle(EN_MODETYPE.E_Adventure).transform.Find("pausePanel/Energy");
		Assert.Equal("-5", TextAt(energy, "Text"));

		GlobalLevelData.Instance.levelNum = 2;
		energy = OpenBattle(EN_MODETYPE.E_Adventure).transform.Find("pausePanel/Energy");
		Assert.False(energy.gameObject.activeSelf);
	}

	/// <summary>
	/// These values show up as "100 80 2" at the end of the async PvP reports expected above.
	/// </summary>
	static void SetFighters()
	{
		BaseData.Instance.AttackerInfo.m_combatPower = 100;
		BaseData.Instance.DefenderInfo.m_combatPower = 80;
		BaseData.Instance.BattleType = 2;
	}
}
