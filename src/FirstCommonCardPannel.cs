/*
 * Shows the common month card offer: a first-purchase bonus drawn with a weapon icon, and a grid
 * of daily rewards. Both are read from MonthCardMag each time the panel is enabled. The grid
 * reuses a pool of FCPrizeItem clones made from a template child and grows the pool when there are
 * more rewards than clones. Pressing subscribe saves the current time through MonthCardMag, shows
 * the award and message popups through PopUiManager, grants the daily rewards through
 * AddObjectManager, and swaps the subscribe button for the gray award button.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using GameDefine;
using UnityEngine.UI;
using UnityEngine.Events;

public class FirstCommonCardPannel : MonoBehaviour
{
    private Transform _transform;
    private Button m_fCSubscibeBB;
    private Button m_fCGetAwardBB;
    private Button m_fCGetAward_grayBB;
    private Image m_fCImageI;
    private GameObject m_fCGrid;
    private GameObject m_fCPrizeItem;
    private Text m_fcImageIText;
    /// <summary>
    /// Replaced with MonthCardMag's list on every enable; the subscribe handler uses the list
    /// fetched by the most recent enable.
    /// </summary>
    private List<MonthCardMag.MonthCard> m_monthCardEveryDayAwardList;
    private MonthCardMag.MonthCard m_monthCardFirststruct;
    private List<FCPrizeItem> m_FCprizeItemList;//首次开通存储奖励
    /// <summary>
    /// Collects the monthObjectInfo of each daily reward for AddObjectManager; executeInit creates
    /// it once.
    /// </summary>
    private List<GameDefine.ObjectInfo> m_objectinfoList ;
    private string m_message;
    void Awake()
    {
        this.init();
       this.RegisterAllMessages();
        this.executeInit();
    }
    void OnEnable()
    {
        this.mReset();
        
    }
    void OnDisable()
    {
    }
    void OnDestroy()
    {
        this.UnregisterAllMessages();
    }
    private void init()
    {

        this._transform = base.transform;
        this.m_fCSubscibeBB = this._transform.Find("FCSubscibeB").GetComponent(typeof(Button)) as Button;
        this.m_fCGetAwardBB = this._transform.Find("FCGetAwardB").GetComponent(typeof(Button)) as Button;
        this.m_fCGetAward_grayBB = this._transform.Find("FCGetAward_grayB").GetComponent(typeof(Button)) as Button;
        this.m_fCImageI = this._transform.Find("FCImage").GetComponent(typeof(Image)) as Image;
        this.m_fcImageIText = this._transform.Find("FCImageText").GetComponent(typeof(Text)) as Text;
        this.m_fCGrid = this._transform.Find("FCGrid").gameObject;
        // The template stays in the grid as a child, and clones are created from it and parented
        // beside it.
        this.m_fCPrizeItem = this._transform.Find("FCGrid/FCPrizeItem").gameObject;
    }
    private void RegisterAllMessages()
    {
        this.m_fCSubscibeBB.onClick.AddListener(ResponseFCSubscibeB);
        this.m_fCGetAwardBB.onClick.AddListener(ResponseFCGetAwardB);
        this.m_fCGetAward_grayBB.onClick.AddListener(ResponseFCGetAward_grayB);
    }
    private void UnregisterAllMessages()
    {
        this.m_fCSubscibeBB.onClick.RemoveAllListeners();
        this.m_fCGetAwardBB.onClick.RemoveAllListeners();
        this.m_fCGetAward_grayBB.onClick.RemoveAllListeners();
    }
    private void executeInit()
    {
        // Unity runs Awake before the first OnEnable, so these lists already exist when mReset
        // first reads them.
        m_monthCardEveryDayAwardList = new List<MonthCardMag.MonthCard>();
        m_FCprizeItemList = new List<FCPrizeItem>();
        m_objectinfoList = new List<GameDefine.ObjectInfo>();
        // Only the subscribe button starts visible. This runs once in Awake, so a later enable
        // keeps whatever state the last press left.
        this.m_fCSubscibeBB.gameObject.SetActive(true);
        this.m_fCGetAwardBB.gameObject.SetActive(false);
        this.m_fCGetAward_grayBB.gameObject.SetActive(false);

    }
    private void mReset()
    {
        m_monthCardEveryDayAwardList = MonthCardMag.Internals.GetFCeverydayAward();//每日奖励
        m_monthCardFirststruct = MonthCardMag.Internals.GetFCFirstAward();  //第一次购买月卡的额外奖励
        // The bonus icon comes from the weapon icon lookup, while the daily items use the item
        // lookup.
        this.m_fCImageI.sprite = IconManager.Instance.GetSpriteOfWeaponByWeaponID(m_monthCardFirststruct.monthObjectInfo.objectId); //订阅月卡首次奖励图片
        // The name comes before the count here, so a count of 2 gives the name followed by "x2";
        // the daily items use the reverse order.
        m_fcImageIText.text = string.Format("{0}x{1}", m_monthCardFirststruct.monthObjectName, m_monthCardFirststruct.monthObjectInfo.objectNum);
        mEveryDayAward();

    }
    private void mEveryDayAward()
    {
        // Only the shortfall is cloned: with 4 rewards and 3 existing items, one clone is made.
        // With fewer rewards than items nothing is created, and the extra items keep their old
        // content.
        int needInstantiateCount = m_monthCardEveryDayAwardList.Count - m_FCprizeItemList.Count;
        if (needInstantiateCount > 0)
        {
            for (int i = 0; i < needInstantiateCount; i++)
            {
                GameObject prizeItem = Instantiate(m_fCPrizeItem);
                // SetParent keeps the world position by default, so the local position and scale
                // are reset afterwards to place the clone in the grid's own space.
                prizeItem.transform.SetParent(m_fCGrid.transform);
                prizeItem.SetActive(true);
                prizeItem.transform.localPosition = Vector3.zero;
                prizeItem.transform.localScale = Vector3.one;
                FCPrizeItem thePrizeItem = prizeItem.GetComponent(typeof(FCPrizeItem)) as FCPrizeItem;
                // zAwake has to run before mReset, because it binds the Image and Text that mReset
                // writes to.
                thePrizeItem.zAwake();
                m_FCprizeItemList.Add(thePrizeItem);
            }
        }
        for (int i = 0; i < m_monthCardEveryDayAwardList.Count; i++)
        {
            // The loop indexes only up to the reward count, which the pool now equals or exceeds.
            m_FCprizeItemList[i].mReset(m_monthCardEveryDayAwardList[i]);
        }
    }


    private void ResponseFCSubscibeB()
    {
        this.m_fCSubscibeBB.gameObject.SetActive(false);
        this.m_fCGetAward_grayBB.gameObject.SetActive(true);
        // The time is saved as DateTime.ToString() text, so its format follows the current
        // culture.
        DateTime Time = GlobalData.CurrentTime;
        MonthCardMag.Internals.SaveCommonCmccR(Time.ToString());
        // The popup receives the first-purchase bonus and the daily list fetched by the most
        // recent enable.
        PopUiManager.GetInstance().ShowMonthCardAward("开通普通月卡成功，获得首次开通奖励!", m_monthCardFirststruct, m_monthCardEveryDayAwardList);
       
        for (int i = 0; i < m_monthCardEveryDayAwardList.Count; i++)
        {
            m_objectinfoList.Add(m_monthCardEveryDayAwardList[i].monthObjectInfo);
        }
        AddObjectManager.Instance.AddObjectByObjectInfoList(m_objectinfoList, 81);
        m_message = "订阅月卡失败，请稍后重试";
        PopUiManager.GetInstance().ShowFailMonthCardAward(m_message);
        this.m_fCSubscibeBB.gameObject.SetActive(false);
        this.m_fCGetAward_grayBB.gameObject.SetActive(true);
    }
    private void ResponseFCGetAwardB() {
        
        
    }

    private void ResponseFCGetAward_grayB()
    {
        
    }
    
}
