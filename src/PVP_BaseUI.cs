/*
 * Runs the PVP home panel. Init takes a player-state response, finds and wires the child widgets
 * on its first call, fills in the score, rank, honor and division visuals, and then asks
 * PVP_RankManager for the rank list. That list arrives as JSON, is parsed into PVP_RankData and
 * rebuilds the grid with at most twenty items. The start button passes EnterLevel as a callback to
 * NetUtil.UploadStatistics, which leads to a plunder entry request or, in debug builds, a revenge
 * request. If the rank fetch or a battle request fails, the grid is hidden and the error panel is
 * shown, and its connect button fetches the ranks again.
 */
using System;
using System.Collections.Generic;
using pvp;
using UnityEngine;
using UnityEngine.UI;
using ProtoBuf;
using LitJson;
using SimpleJSON;
using CodeStage.AntiCheat.ObscuredTypes;
public class PVP_BaseUI : MonoBehaviour
{
    /// <summary>
    /// Starts as an empty response and is replaced by whatever Init receives.
    /// </summary>
    private pvp.GetPlayerStateRes m_data = new pvp.GetPlayerStateRes();
    private Text m_scoreText;
    private Text m_rankText;
    private Text m_ruleText;
    private Text m_nameText;
    private Text m_noticeText;
    private Text m_honorText;
    private Text m_titleText;
    private Button m_ruleButton;
    private Button m_changeNameButton;
    private Button m_refreshButton;
    private Button m_confirmButton;
    private Button m_closeRuleInfoButton;
    private Button m_awardButton;
    private Button m_shopButton;
    private Button m_connectButton;
    private Button m_compositionButton;
    private GameObject m_compositionRedGo;
    private GameObject m_ruleInfo;
    private GameObject m_netError;
    private GameObject m_honorReward;
    private Image m_divisionLogoImage;
    private Image m_divisionTypeImage;
    private Image m_divisionLvImage;
    /// <summary>
    /// Cached from the player's score in Init; RefreshDivision reads this field rather than m_data,
    /// so it must be set first.
    /// </summary>
    private int m_score;
    private GridLayoutGroup m_rankGrid;
    /// <summary>
    /// The prefab cloned for each rank row; it must carry a PVP_RankItem component, because
    /// RefreshRank calls GetComponent&lt;PVP_RankItem&gt; on every clone.
    /// </summary>
    public GameObject RankItem;
    private List<PVP_RankData> m_rankData;
    /// <summary>
    /// Upper bound on rank rows built, whatever the server returns.
    /// </summary>
    private const int m_maxShowNum = 20;

    // 初始化战力排名UI
    public void Init(pvp.GetPlayerStateRes _data)
    {
        // A null score text marks the first call, so lookups and listener wiring run once; running
        // GetComponents again would add every button listener a second time.
        if (m_scoreText == null)
        {
            GetComponents();
        }
        m_data = _data;

        //更新基础数据
        //战力值
        BaseData.Instance.NetPlayerUserInfo = m_data.player;
        // Must come before RefreshDivision below, which derives the division from m_score.
        m_score = m_data.player.score;
        m_scoreText.text = m_score.ToString();
        //名次
        m_rankText.text = (m_data.player.rank + 1).ToString();
        BaseData.Instance.PlayerRank = m_data.player.rank + 1;

        m_nameText.text = SaveManager.Instance.GetPlayerNetName();
        m_noticeText.text = pvp_rule.Instance().get(0, "Little_des").Replace("&", "\n");
        BaseManager.Instance.PlunderNumber = m_data.player.rob_max;
        int honor = m_data.player.honor_max;
        int honorLimit = m_data.player.point_honor_max;
        // Clamps the shown honor to its limit, e.g. honor 120 with limit 100 displays "100/100".
        if (honor >= honorLimit)
        {
            honor = honorLimit;
        }
        m_honorText.text = string.Format("{0}/{1}", honor, honorLimit);
        RefreshDivision();//刷新段位

        GetRanksInfo();//排名信息
        // A saved division of 0 means none was stored yet, so the current one is saved, and the
        // check below then finds no change on this first run.
        int playerTmpDivision = SaveManager.Instance.GetPlayerDivision();
        if (playerTmpDivision == 0)
        {
            SaveManager.Instance.SavePlayerDivision(PVP_PublicMethod.GetDivision(m_data.player.score));
        }
        // When the division computed from the score differs from the saved one, the
        // division-update popup opens and DIVISION_UPDATE is sent carrying the new division.
        if (PVP_PublicMethod.GetDivision(m_data.player.score) != SaveManager.Instance.GetPlayerDivision())
        {
            PopUiManager.GetInstance().ShowPopUI(PopUiManager.EN_PopType.e_DivisionUpdate, true);
            vp_GlobalEvent<int>.Send(EventName.DIVISION_UPDATE, PVP_PublicMethod.GetDivision(m_data.player.score));
        }
    }

    //获取组件
    private void GetComponents()
    {
        m_scoreText = transform.Find("InfoPanel/DivisionPanel/ScoreText").GetComponent<Text>();
        m_rankText = transform.Find("InfoPanel/DivisionPanel/Rank").GetComponent<Text>();
        m_ruleText = transform.Find("RuleInfoPanel/ruleDesc/scrollrect/Text").GetComponent<Text>();
        m_honorText = transform.Find("InfoPanel/Score&Honor/HonorLimit").GetComponent<Text>();
        m_nameText = transform.Find("NamePanel/NameText").GetComponent<Text>();
        m_noticeText = transform.Find("RankPanel/NotePanel/Text").GetComponent<Text>();
        m_titleText = transform.Find("RankPanel/Title/Text").GetComponent<Text>();
        m_ruleButton = transform.Find("RuleButton").GetComponent<Button>();
        m_changeNameButton = transform.Find("NamePanel/ChangeNameButton").GetComponent<Button>();
        m_refreshButton = transform.Find("NamePanel/RefreshButton").GetComponent<Button>();
        m_confirmButton = transform.Find("RankPanel/StartButton").GetComponent<Button>();
        m_closeRuleInfoButton = transform.Find("RuleInfoPanel/Background/closeButton").GetComponent<Button>();
        m_awardButton = transform.Find("AwardButton").GetComponent<Button>();
        m_shopButton = transform.Find("ShopButton").GetComponent<Button>();
        m_connectButton = transform.Find("RankPanel/connectButton").GetComponent<Button>();
        m_compositionButton = transform.Find("CompositionButton").GetComponent<Button>();
        m_compositionRedGo = transform.Find("CompositionButton/redState").gameObject;
        m_ruleInfo = transform.Find("RuleInfoPanel").gameObject;
        m_netError = transform.Find("RankPanel/NetError").gameObject;
        m_honorReward = transform.Find("RewardPanel").gameObject;
        m_divisionLogoImage = transform.Find("InfoPanel/DivisionPanel/DivisionLogo").GetComponent<Image>();
        m_divisionTypeImage = transform.Find("InfoPanel/DivisionPanel/DivisionType").GetComponent<Image>();
        m_divisionLvImage = transform.Find("InfoPanel/DivisionPanel/DivisionLv").GetComponent<Image>();
        m_rankGrid = transform.Find("RankPanel/RankScroll/grid").GetComponent<GridLayoutGroup>();
        // As with the notice text, each '&' in the configured rule text becomes a line break.
        m_ruleText.text = pvp_rule.Instance().getById("1", "Description").Replace("&","\n");
        m_rankData = new List<PVP_RankData>();
        RegisterAllMessages();
    }

    /// <summary>
    /// Each time the panel is shown, the rule popup and the network error panel start hidden.
    /// </summary>
    private void OnEnable()
    {
        m_ruleInfo.SetActive(false);
        m_netError.SetActive(false);
    }

    private void OnDestroy()
    {
        UnregisterAllMessages();
    }

    //注册事件
    private void RegisterAllMessages()
    {
        m_changeNameButton.onClick.AddListener(ChangeName); // 修改名称
        m_awardButton.onClick.AddListener(GotoAward);   // 荣誉奖励
        m_shopButton.onClick.AddListener(GotoShop);    // 兑换商店
        m_confirmButton.onClick.AddListener(GotoConfirm);   // 进入关卡
        // The refresh button and the connect button on the error panel both re-run the rank fetch.
        m_refreshButton.onClick.AddListener(GetRanksInfo);   // 刷新排名信息
        m_connectButton.onClick.AddListener(GetRanksInfo);
        m_compositionButton.onClick.AddListener(WeaponComposition);
        // Sets the red dot from the global new-fragment flag when wiring; after that only
        // OnWeaponComposition changes it.
        m_compositionRedGo.SetActive(GlobalData.m_haveNewFrag);
        m_ruleButton.onClick.AddListener(() =>  // 活动规则介绍
        {
            m_ruleInfo.SetActive(true);
        });
        m_closeRuleInfoButton.onClick.AddListener(() => // 关闭活动规则介绍
        {
            m_ruleInfo.SetActive(false);
        });
        // Other code raises PLAYERDATACHANGE, for example after the nickname popup, and the shown
        // name is then re-read from SaveManager.
        vp_GlobalEvent.Register(EventName.PLAYERDATACHANGE, new vp_GlobalCallback(RefreshName));
    }

    //解除注册事件
    private void UnregisterAllMessages()
    {
        m_changeNameButton.onClick.RemoveAllListeners();
        m_awardButton.onClick.RemoveAllListeners();
        m_shopButton.onClick.RemoveAllListeners();
        m_confirmButton.onClick.RemoveAllListeners();
        m_ruleButton.onClick.RemoveAllListeners();
        m_closeRuleInfoButton.onClick.RemoveAllListeners();
        m_refreshButton.onClick.RemoveAllListeners();
        m_connectButton.onClick.RemoveAllListeners();
        m_compositionButton.onClick.RemoveAllListeners();
        vp_GlobalEvent.Unregister(EventName.PLAYERDATACHANGE, new vp_GlobalCallback(RefreshName));
    }


    // 修改名称
    private void ChangeName()
    {
        PopUiManager.GetInstance().ShowPopUI(PopUiManager.EN_PopType.e_NikeName, true);
    }
    private void RefreshName()
    {
        m_nameText.text = SaveManager.Instance.GetPlayerNetName();
    }
    // 荣誉奖励
    private void GotoAward()
    {
        m_honorReward.gameObject.SetActive(true);
    }
    // 兑换商店
    private void GotoShop()
    {
        MainFunc.GotoNewShop(2);
    }

    /// <summary>
    /// 进入关卡
    /// </summary>
    private void GotoConfirm()
    {
        NetUtil.Instance.UploadStatistics(EnterLevel);
    }

    /// <summary>
    /// 刷新段位
    /// </summary>
    private void RefreshDivision()
    {
        // The division index drives all three sprites, so logo, type and level always match one
        // division.
        int tmpDivision = PVP_PublicMethod.GetDivision(m_score);
        m_divisionLogoImage.sprite = PVP_PublicMethod.GetDivisionLogo(tmpDivision);
        m_divisionTypeImage.sprite = PVP_PublicMethod.GetDivisionType(tmpDivision);
        m_divisionLvImage.sprite = PVP_PublicMethod.GetDivisionTLv(tmpDivision);
    }

    /// <summary>
    /// 进入关卡
    /// </summary>
    private void EnterLevel()
    {
        // Debug builds read a target uid from the "otheruid" input. int.Parse throws on empty,
        // non-numeric or out-of-range text, and the catch then falls back to a normal attack:
        // "12345" leads to Revenge(12345), while "abc" leads to NormalAttack.
        if (FunctionSwitch.m_isDebug)
        {
            Transform inputTrans = transform.Find("otheruid");
            InputField inputField = inputTrans.GetComponent<InputField>();
            string str = inputField.text;
            try
            {
                int uid = int.Parse(str);
                Revenge(uid);
            }
            catch (Exception)
            {
                NormalAttack();
            }
        }
        else
        {
            NormalAttack();
        }
    }

    /**普通攻击玩家*/
    private void NormalAttack()
    {
        // Records where the game should return after this battle, before the request is sent.
        GlobalData.m_ExitToFrom = (int)GlobalData.ExitToFrom.pvpNormalList;
        uint cmd = CmdCode.enterLevelReq;
        EnterLevelReq req = new EnterLevelReq();
        req.player = new UserInfo();
        req.player.uid = SaveManager.Instance.GetUID();
        req.clientinfo = PVP_PublicMethod.GetClientInfo();
        // The level number is the saved count under "maxPvp1" plus one, e.g. a count of 4 requests
        // level 5.
        req.fort_level_num = SaveManager.Instance.GetPlayCounts("maxPvp1") + 1;
        req.battle_type = (int)BattleType.BattlePlunder;
        // The battle type is also stored in BaseData, beside the request.
        BaseData.Instance.BattleType = req.battle_type;
        HttpUtility.Instance.HttpRequest(HttpBaseCmd.Cmd, false, true, cmd, req, OnEnterLevel);
    }

    /***复仇*/
    private void Revenge(int uid)
    {
        uint cmd = CmdCode.takeRevengeReq;
        TakeRevengeReq req = new TakeRevengeReq();
        req.attack = new UserInfo();
        req.attack.uid = SaveManager.Instance.GetUID();
        req.defend = new UserInfo();
        req.defend.uid = uid;
        // Here the plunder battle type value goes into battle_id.
        req.battle_id = (int)BattleType.BattlePlunder;
        req.fort_level_num = SaveManager.Instance.GetPlayCounts("maxPvp1") + 1;
        HttpUtility.Instance.HttpRequest(HttpBaseCmd.Cmd, false, true, cmd, req, OnRevenge);
    }

    /// <summary>
    /// PVP_PublicMethod.EnterLevel handles the response and returns false on failure; only then
    /// does this panel switch to its error state.
    /// </summary>
    private void OnEnterLevel(uint _cmd, byte[] _content)
    {
        if (!PVP_PublicMethod.EnterLevel(_cmd, _content))
        {
            m_rankGrid.gameObject.SetActive(false);
            m_netError.SetActive(true);
            m_connectButton.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Same failure handling as OnEnterLevel, applied to the revenge response.
    /// </summary>
    private void OnRevenge(uint _cmd, byte[] _content)
    {
        if (!PVP_PublicMethod.Revenge(_cmd, _content))
        {
            m_rankGrid.gameObject.SetActive(false);
            m_netError.SetActive(true);
            m_connectButton.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 刷新排名信息
    /// </summary>
    public void GetRanksInfo()
    {
        PVP_RankManager.Instance.CallRanks(ReceiveRanksInfo, true);
    }

    private void ReceiveRanksInfo(JSONNode node)
    {
        // On success the title and list are refilled; on failure the old rows stay in the hidden
        // grid.
        if (PVP_RankManager.Instance.IsHttpSucess(node))
        {
            m_titleText.text = node["rank_name"].Value;
            // Cleared before parsing, so a reply whose ranks are "null" leaves the grid empty
            // rather than keeping old rows.
            m_rankData.Clear();
            if (node["ranks"].Value != "null")
            {
                // The ranks field holds a JSON array encoded as a string, so its value is parsed a
                // second time.
                JSONArray ranksArray = JSON.Parse(node["ranks"].Value) as JSONArray;
                for (int i = 0; i < ranksArray.Count; i++)
                {
                    JSONNode tmpNode = ranksArray[i];
                    PVP_RankData tmpData = new PVP_RankData();
                    tmpData.m_name = tmpNode["name"].Value;
                    // Converts the zero-based server rank to the one-based number shown, as Init
                    // does for the player.
                    tmpData.m_rank = tmpNode["rank"].AsInt + 1;
                    tmpData.m_score = tmpNode["score"].AsInt;
                    m_rankData.Add(tmpData);
                }
            }
            // Undoes any earlier error state so the list shows again after a retry.
            m_rankGrid.gameObject.SetActive(true);
            m_netError.gameObject.SetActive(false);
            m_connectButton.gameObject.SetActive(false);
            RefreshRank();
        }
        else
        {
            PopUiManager.GetInstance().ShowPresentPopUI(PopUiManager.EN_PopType.e_CustomDialog, "联网失败\n\n请联网拉取信息", false, 0);
            m_rankGrid.gameObject.SetActive(false);
            m_netError.SetActive(true);
            m_connectButton.gameObject.SetActive(true);
        }
    }

    private void RefreshRank()
    {
        // Unity's Destroy takes effect at the end of the frame, so childCount stays stable while
        // this loop walks the old rows.
        for (int i = 0; i < m_rankGrid.transform.childCount; i++)
        {
            Destroy(m_rankGrid.transform.GetChild(i).gameObject);
        }
        int tmpMax;
        // Picks the row count, e.g. 35 entries build 20 rows and 7 entries build 7.
        if (m_rankData.Count > m_maxShowNum)
        {
            tmpMax = m_maxShowNum;
        }
        else
        {
            tmpMax = m_rankData.Count;
        }
        for (int i = 0; i < tmpMax; i++)
        {
            GameObject tmpGo = Instantiate(RankItem);
            // SetParent keeps world position by default, so the local position, rotation and scale
            // are reset to lay the row out cleanly in the grid.
            tmpGo.transform.SetParent(m_rankGrid.transform);
            tmpGo.transform.localPosition = Vector3.zero;
            tmpGo.transform.localEulerAngles = Vector3.zero;
            tmpGo.transform.localScale = Vector3.one;
            tmpGo.GetComponent<PVP_RankItem>().RefreshData(m_rankData[i]);
        }
    }

    /// <summary>
    /// 武器配方
    /// </summary>
    private void WeaponComposition()
    {
        // Sets the return target before the debris request, as NormalAttack does before entering a
        // level.
        GlobalData.m_ExitToFrom = (int)GlobalData.ExitToFrom.pvpNormalList;
        AudioMusicManager.PlayEffectByID("UI_button");
        PvpNetManager.Instance.NetGetGunGebris(OnWeaponComposition);
    }

    private void OnWeaponComposition(GlobalData.NetStatus netStatus)
    {
        switch (netStatus)
        {
            // On success the composition popup opens and the new-fragment flag is cleared in
            // memory, in the red dot and in ObscuredPrefs, so the dot stays off next time.
            case GlobalData.NetStatus.Succeed:
                PvpManager.m_uiType = PvpManager.Pvp_UiType.PVP_base_UI;
                PopUiManager.GetInstance().ShowPopUI(PopUiManager.EN_PopType.e_WeaponComposition, true);
                GlobalData.m_haveNewFrag = false;
                m_compositionRedGo.SetActive(GlobalData.m_haveNewFrag);
                ObscuredPrefs.SetBool("have_new_frag", false);
                break;
            default:
                // Any status other than Succeed is shown as a network error with its numeric
                // value.
                PopUiManager.GetInstance().ShowNetError((int)netStatus);
                break;
        }
    }
}
