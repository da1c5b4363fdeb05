/*
 * Handles the end-of-battle and pause-menu buttons that restart the level or leave the battle.
 * Most exit paths report an outcome code for the current game mode, reset battle statistics and
 * load the "loading" scene, then resume the paused game. The static isPass flag records whether
 * the level was passed, and GuideFinish hands it to the guide system for story levels. nextLevel
 * is subscribed to the NEXT_LEVEL global event from Awake until OnDestroy. OnEnable shows how much
 * energy the current adventure level costs.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;

public class RsetScene : MonoBehaviour
{
	/// <summary>
	/// Static, so it is shared by every instance. Callers set it true on a pass and false on a
	/// restart or quit before GuideFinish reads it.
	/// </summary>
	public static bool isPass;
	private Transform m_energyGo;

	private Transform m_onceImage;

	private Text m_needEnergyText;

	private void Awake()
	{
		// Either child may be missing, and OnEnable only shows the energy cost when both are
		// found.
		m_energyGo = base.transform.Find("Energy");
		m_onceImage = base.transform.Find("OnceImage");
		if (m_energyGo != null)
		{
			// Only looked up when Energy exists, so m_needEnergyText stays null otherwise.
			m_needEnergyText = m_energyGo.Find("Text").GetComponent<Text>();
		}
		// Paired with the Unregister in OnDestroy so the global event stops calling this object
		// once it is destroyed.
		vp_GlobalEvent.Register(EventName.NEXT_LEVEL, nextLevel);
	}

	private void OnDestroy()
	{
		vp_GlobalEvent.Unregister(EventName.NEXT_LEVEL, nextLevel);
	}

	/// <summary>
	/// Runs when NEXT_LEVEL is broadcast: it marks the level passed and reports that to the guide.
	/// </summary>
	public void nextLevel()
	{
		isPass = true;
		GuideFinish();
	}

	/// <summary>
	/// Awake has already found the children, and this runs again each time the panel is re-enabled,
	/// so the shown cost is refreshed.
	/// </summary>
	private void OnEnable()
	{
		if (m_energyGo != null && m_onceImage != null)
		{
			ShowNeedEnergy();
		}
	}

	private void ShowNeedEnergy()
	{
		// -1 in the level table means the level costs no energy. Any other value is shown negated,
		// so 5 displays as "-5".
		int energy = level.Instance().getIntById(GlobalLevelData.GetAdventrureLevelId(GlobalLevelData.Instance.levelNum), "energy");
		if (energy == -1)
		{
			// With the energy badge hidden, the once image is moved to the centre.
			m_onceImage.transform.localPosition = Vector3.zero;
			m_energyGo.gameObject.SetActive(false);
		}
		else
		{
			m_needEnergyText.text = $"-{energy}";
		}
	}

	/// <summary>
	/// Restart keeps the current mode by setting it again and reports code 3 through levelRecord
	/// whatever the mode. Unlike ReturnMainMenu it leaves m_nextScene unchanged.
	/// </summary>
	public void ReSetScene()
	{
		isPass = false;
		DataReportManager.instance.levelRecord(GlobalLevelData.Instance.GetCurrentSelectLevelName(), 3);
		GameStatistics.ResetData();
		GlobalLevelData.Instance.SetModeType(GlobalLevelData.Instance.CurModeType);
		Application.LoadLevel("loading");
		PauseGameManager.Instance().ResumeGame();
		GuideFinish();
	}

	/// <summary>
	/// Quit after dying reports code 1, or FAIL_DEAD for async PvP with both sides' combat power.
	/// </summary>
	public void ReturnChoose()
	{
		isPass = false;
		switch (GlobalLevelData.Instance.CurModeType)
		{
		case EN_MODETYPE.E_Adventure:
			DataReportManager.instance.levelRecord(GlobalLevelData.Instance.GetCurrentSelectLevelName(), 1);
			break;
		case EN_MODETYPE.E_Infinite:
			DataReportManager.instance.levelRecordInfinite(GlobalLevelData.Instance.GetCurrentSelectLevelName(), 1);
			break;
		case EN_MODETYPE.E_PvpAsyn:
			DataReportManager.instance.BaseLevel(DataReportManager.EN_LEVELFAIL.FAIL_DEAD, BaseData.Instance.AttackerInfo.m_combatPower, BaseData.Instance.DefenderInfo.m_combatPower, (int)BaseData.Instance.BattleType);
			break;
		case EN_MODETYPE.E_Pve:
			DataReportManager.instance.levelRecordPve(GlobalLevelData.Instance.GetCurrentSelectLevelName(), 1);
			break;
		// Any other mode is reported only if it is golden; otherwise nothing is recorded before
		// leaving.
		default:
			if (GlobalLevelData.Instance.IsGolden())
			{
				DataReportManager.instance.levelRecordGolden(GlobalLevelData.Instance.GetCurrentSelectLevelName(), 1);
			}
			break;
		}
		ReturnMainMenu();
	}

	/// <summary>
	/// Same branching as ReturnChoose, but it reports code 2 and FAIL_EXIT.
	/// </summary>
	public void EndReturnChoose()
	{
		isPass = false;
		switch (GlobalLevelData.Instance.CurModeType)
		{
		case EN_MODETYPE.E_Adventure:
			DataReportManager.instance.levelRecord(GlobalLevelData.Instance.GetCurrentSelectLevelName(), 2);
			break;
		case EN_MODETYPE.E_Infinite:
			DataReportManager.instance.levelRecordInfinite(GlobalLevelData.Instance.GetCurrentSelectLevelName(), 2);
			break;
		case EN_MODETYPE.E_PvpAsyn:
			DataReportManager.instance.BaseLevel(DataReportManager.EN_LEVELFAIL.FAIL_EXIT, BaseData.Instance.AttackerInfo.m_combatPower, BaseData.Instance.DefenderInfo.m_combatPower, (int)BaseData.Instance.BattleType);
			break;
		case EN_MODETYPE.E_Pve:
			DataReportManager.instance.levelRecordPve(GlobalLevelData.Instance.GetCurrentSelectLevelName(), 2);
			break;
		default:
			if (GlobalLevelData.Instance.IsGolden())
			{
				DataReportManager.instance.levelRecordGolden(GlobalLevelData.Instance.GetCurrentSelectLevelName(), 2);
			}
			break;
		}
		ReturnMainMenu();
	}

	/// <summary>
	/// Leaving after a win sets isPass true and reports code 9.
	/// </summary>
	public void SucessReturnChoose()
	{
		isPass = true;
		switch (GlobalLevelData.Instance.CurModeType)
		{
		case EN_MODETYPE.E_Adventure:
			// Adventure also finishes guide step 56, sends a click on exitButtonFirst to the guide
			// and logs an action for the next level number.
			vp_GlobalEvent<int>.Send("GUIDE_FINISH", 56);
			vp_GlobalEvent<string, string>.Send("GuideSystemEventName", "ClickButton", "exitButtonFirst");
			DataReportManager.instance.levelRecord(GlobalLevelData.Instance.GetCurrentSelectLevelName(), 9);
			DataReportManager.instance.LevelAction((int)GlobalLevelData.Instance.nextLevelNum, 0);
			break;
		case EN_MODETYPE.E_Infinite:
			DataReportManager.instance.levelRecordInfinite(GlobalLevelData.Instance.GetCurrentSelectLevelName(), 9);
			break;
		case EN_MODETYPE.E_PvpAsyn:
			DataReportManager.instance.BaseLevel(DataReportManager.EN_LEVELFAIL.SUCCESS_BACK, BaseData.Instance.AttackerInfo.m_combatPower, BaseData.Instance.DefenderInfo.m_combatPower, (int)BaseData.Instance.BattleType);
			break;
		case EN_MODETYPE.E_Pve:
			DataReportManager.instance.levelRecordPve(GlobalLevelData.Instance.GetCurrentSelectLevelName(), 9);
			break;
		default:
			if (GlobalLevelData.Instance.IsGolden())
			{
				DataReportManager.instance.levelRecordGolden(GlobalLevelData.Instance.GetCurrentSelectLevelName(), 9);
			}
			break;
		}
		ReturnMainMenu();
	}

	/// <summary>
	/// Exit from the pause menu. Audio is unpaused first, and the mode predicates are tried in
	/// order so the first match wins. Infinite and golden resume and open their result board
	/// instead of leaving. Base opens the PvP end board without resuming. If no predicate matches,
	/// only isPass and the audio change.
	/// </summary>
	public void PauseReturnChoose()
	{
		isPass = false;
		AudioMusicManager.isPause = false;
		AudioMusicManager.RecoverAllEffect();
		if (GlobalLevelData.Instance.IsStory())
		{
			DataReportManager.instance.levelRecord(GlobalLevelData.Instance.GetCurrentSelectLevelName(), 2);
			ReturnMainMenu();
		}
		else if (GlobalLevelData.Instance.IsInfinite())
		{
			DataReportManager.instance.levelRecordInfinite(GlobalLevelData.Instance.GetCurrentSelectLevelName(), 2);
			PauseGameManager.Instance().ResumeGame();
			vp_GlobalEvent.Send(EventName.ENDLESS_BOARD);
		}
		else if (GlobalLevelData.Instance.IsGolden())
		{
			DataReportManager.instance.levelRecordGolden(GlobalLevelData.Instance.GetCurrentSelectLevelName(), 2);
			PauseGameManager.Instance().ResumeGame();
			vp_GlobalEvent.Send(EventName.GOLDEN_BOARD);
		}
		else if (GlobalLevelData.Instance.IsBase())
		{
			DataReportManager.instance.BaseLevel(DataReportManager.EN_LEVELFAIL.FAIL_EXIT, BaseData.Instance.AttackerInfo.m_combatPower, BaseData.Instance.DefenderInfo.m_combatPower, (int)BaseData.Instance.BattleType);
			vp_GlobalEvent.Send(EventName.END_PVP_BOARD);
		}
		else if (GlobalLevelData.Instance.IsPve())
		{
			DataReportManager.instance.levelRecordPve(GlobalLevelData.Instance.GetCurrentSelectLevelName(), 2);
			PauseGameManager.Instance().ResumeGame();
			ReturnMainMenu();
		}
		else if (GlobalLevelData.Instance.IsPvp())
		{
			GameModeManager.Instance.GameEnd();
			// false and 1 become ObscuredBool and ObscuredInt through implicit conversion.
			vp_GlobalEvent<ObscuredBool, ObscuredInt>.Send(EventName.PVP_OVER, false, 1);
			ReturnMainMenu();
		}
	}

	/// <summary>
	/// Leaves without reporting any outcome.
	/// </summary>
	public void DirectorReturn()
	{
		isPass = false;
		ReturnMainMenu();
	}

	/// <summary>
	/// Shared leave path: it targets MenuScene and flags that the player is exiting a battle. It
	/// also clears the audio pool, ends the battle in player data and reports to the guide for
	/// story levels.
	/// </summary>
	private void ReturnMainMenu()
	{
		GameStatistics.ResetData();
		GlobalLevelData.Instance.m_nextScene = "MenuScene";
		GlobalData.m_isExitFormBattle = true;
		Application.LoadLevel("loading");
		PauseGameManager.Instance().ResumeGame();
		AudioMusicManager.ClearPool();
		PlayerDataManager.GetInstance().BattleOver();
		GuideFinish();
	}

	/// <summary>
	/// Goes back to the menu like ReturnMainMenu, but skips the exit flag, the audio pool clear,
	/// BattleOver and the guide report, and leaves isPass alone.
	/// </summary>
	public void ReturnWeaponIntensify()
	{
		GameStatistics.ResetData();
		GlobalLevelData.Instance.m_nextScene = "MenuScene";
		Application.LoadLevel("loading");
		PauseGameManager.Instance().ResumeGame();
	}

	/// <summary>
	/// Only story levels report to the guide, using whatever value the caller last gave isPass.
	/// </summary>
	private void GuideFinish()
	{
		if (GlobalLevelData.Instance.IsStory())
		{
			EnterChoose.m_isBattle = true;
			GuideSystem.Instance().GuideLevelPass(isPass);
		}
	}
}
