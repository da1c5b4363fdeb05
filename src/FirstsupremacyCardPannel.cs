/*
 * Shows the supremacy month card offer: a first-purchase bonus drawn with a weapon icon, and a
 * grid of daily rewards. Both are fetched from MonthCardMag on every enable. The daily grid reuses
 * FSPrizeItem clones of a template child and clones more only when MonthCardMag returns more
 * rewards than exist. Pressing subscribe saves the current time through MonthCardMag, shows the
 * award and message popups through PopUiManager, grants the daily rewards through
 * AddObjectManager, and shows the gray award button in place of subscribe.
 */
using GameDefine;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class FirstsupremacyCardPannel : MonoBehaviour
{
    private Transform _transform;
    private Button m_fSSubscibeBB;
    private Button m_fSGetAwardBB;
    private Button m_fSGetAward_grayBB;
    private Image m_imageI;
    private Image m_fSImageI;
    private Text m_fSImageTextT;
    private Text m_numTextT;
    private GameObject m_fSPrizeItem;
    private GameObject m_fSGrid;
    private string m_message;
    /// <summary>
    /// Overwritten with MonthCardMag's list on each enable; the subscribe handler reads the list
    /// from the latest enable.
    /// </summary>
    private List<MonthCardMag.MonthCard> m_monthCardEveryDayAwardList;
    private MonthCardMag.MonthCard m_monthCardFirststruct;
    private List<FSPrizeItem> m_FSprizeItemList;//首次开通存储奖励
    /// <summary>
    /// Collects each daily reward's monthObjectInfo so the rewards can be granted together; it is
    /// created once in executeInit.
    /// </summary>
    private List<GameDefine.ObjectInfo> m_objectinfoList;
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
        this.m_fSSubscibeBB = this._transform.Find("FSSubscibeB").GetComponent(typeof(Button)) as Button;
        this.m_fSGetAwardBB = this._transform.Find("FSGetAwardB").GetComponent(typeof(Button)) as Button;
        this.m_fSGetAward_grayBB = this._transform.Find("FSGetAward_grayB").GetComponent(typeof(Button)) as Button;
        // This binds to the template item's own Image, not to any clone.
        this.m_imageI = this._transform.Find("FSGrid/FSPrizeItem/Image").GetComponent(typeof(Image)) as Image;
        this.m_fSImageI = this._transform.Find("FSImage").GetComponent(typeof(Image)) as Image;
        this.m_fSImageTextT = this._transform.Find("FSImageText").GetComponent(typeof(Text)) as Text;
        // Like m_imageI, this points at the template's NumText, not at a clone.
        this.m_numTextT = this._transform.Find("FSGrid/FSPrizeItem/NumText").GetComponent(typeof(Text)) as Text;
        // The template stays inside the grid, and the pool is cloned from it.
        this.m_fSPrizeItem = this._transform.Find("FSGrid/FSPrizeItem").gameObject;
        this.m_fSGrid = this._transform.Find("FSGrid").gameObject;
    }
    private void RegisterAllMessages()
    {
        this.m_fSSubscibeBB.onClick.AddListener(ResponseFSSubscibeB);
        this.m_fSGetAwardBB.onClick.AddListener(ResponseFSGetAwardB);
        this.m_fSGetAward_grayBB.onClick.AddListener(ResponseFSGetAward_grayB);
    }
    private void UnregisterAllMessages()
    {
        this.m_fSSubscibeBB.onClick.RemoveAllListeners();
        this.m_fSGetAwardBB.onClick.RemoveAllListeners();
        this.m_fSGetAward_grayBB.onClick.RemoveAllListeners();
    }
    private void executeInit()
    {
        // Creating the lists in Awake makes them ready before the first OnEnable calls mReset.
        m_monthCardEveryDayAwardList = new List<MonthCardMag.MonthCard>();
        m_FSprizeItemList = new List<FSPrizeItem>();
        m_objectinfoList = new List<GameDefine.ObjectInfo>();
        // Only subscribe is visible at first; this runs once, so later enables keep the button
        // state the last press left.
        this.m_fSSubscibeBB.gameObject.SetActive(true);
        this.m_fSGetAwardBB.gameObject.SetActive(false);
        this.m_fSGetAward_grayBB.gameObject.SetActive(false);    
    }
    private void mReset()
    {
        
        m_monthCardEveryDayAwardList = MonthCardMag.Internals.GetFSeverydayAward();//每日奖励
        m_monthCardFirststruct = MonthCardMag.Internals.GetFSFirstAward();//订阅月卡首次奖励
        // The bonus uses the weapon icon lookup, while the daily items use the item icon lookup.
        this.m_fSImageI.sprite = IconManager.Instance.GetSpriteOfWeaponByWeaponID(m_monthCardFirststruct.monthObjectInfo.objectId);
        // The name comes before the count here, so a count of 1 gives the name then "x1"; the
        // label format differs from the daily items.
        m_fSImageTextT.text = string.Format("{0}x{1}", m_monthCardFirststruct.monthObjectName, m_monthCardFirststruct.monthObjectInfo.objectNum);
        mEveryDayAward();
    }
    private void mEveryDayAward()
    {
        // Clones only the difference: 5 rewards and 2 items gives 3 new clones. A zero or negative
        // difference creates nothing, and any surplus items keep their earlier content.
        int needInstantiateCount = m_monthCardEveryDayAwardList.Count - m_FSprizeItemList.Count;
        if (needInstantiateCount > 0)
        {
            for (int i = 0; i < needInstantiateCount; i++)
            {
                GameObject prizeItem = Instantiate(m_fSPrizeItem);
                // SetParent keeps the world position by default, so the local position and scale
                // are reset to fit the clone into the grid.
                prizeItem.transform.SetParent(m_fSGrid.transform);
                prizeItem.SetActive(true);
                prizeItem.transform.localPosition = Vector3.zero;
                prizeItem.transform.localScale = Vector3.one;
                FSPrizeItem thePrizeItem = prizeItem.GetComponent(typeof(FSPrizeItem)) as FSPrizeItem;
                // zAwake binds the clone's Image and Text, so it must run before mReset is called
                // on it.
                thePrizeItem.zAwake();
                m_FSprizeItemList.Add(thePrizeItem);
            }
        }
        for (int i = 0; i < m_monthCardEveryDayAwardList.Count; i++)
        {
            // Indexes only up to the reward count, which the pool now covers.
            m_FSprizeItemList[i].mReset(m_monthCardEveryDayAwardList[i]);
        }

    }

    private void ResponseFSSubscibeB()
    {
        this.m_fSSubscibeBB.gameObject.SetActive(false);
        this.m_fSGetAward_grayBB.gameObject.SetActive(true);
        // The time is stored as its DateTime.ToString() text, whose format depends on the current
        // culture.
        DateTime Time = GlobalData.CurrentTime;
        MonthCardMag.Internals.SaveSupremeCmccR(Time.ToString());
        // Shows the bonus together with the daily list fetched by the latest enable.
        PopUiManager.GetInstance().ShowMonthCardAward("开通至尊月卡成功，获得首次开通奖励", m_monthCardFirststruct, m_monthCardEveryDayAwardList);
        for (int i = 0; i < m_monthCardEveryDayAwardList.Count; i++)
        {
            m_objectinfoList.Add(m_monthCardEveryDayAwardList[i].monthObjectInfo);
        }
        AddObjectManager.Instance.AddObjectByObjectInfoList(m_objectinfoList, 81);
        m_message = "订阅月卡失败，请稍后重试";
        PopUiManager.GetInstance().ShowFailMonthCardAward(m_message);
        this.m_fSSubscibeBB.gameObject.SetActive(false);
        this.m_fSGetAward_grayBB.gameObject.SetActive(true);
    }
    private void ResponseFSGetAwardB()
    {
       


    }

    private void ResponseFSGetAward_grayB()
    {

      
    }
}
