/*
 * Runs the supreme-card panel. Awake finds the child controls and hooks the claim button. Each
 * time the panel is enabled, it reloads the daily award list from MonthCardMag, fills the grid
 * with one prize cell per award, and shows either the claim button or the gray button from
 * MonthCardMag's sign check for the current time. Claiming saves the current time, grants every
 * listed award in one call, shows a success pop-up and switches to the gray button.
 */
using GameDefine;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System;

/// <summary>
/// Supreme-card panel: lists the daily prize items, switches between the claim button and the gray
/// button, and grants the items on claim.
/// </summary>
public class OwnsupremacyCardPannel : MonoBehaviour
{
    private Transform _transform;
    private Button m_oSGetAwardBB;
    private Button m_oSGetAward_grayBB;
    private GameObject m_oSGrid;
    private GameObject m_oSPrizeItem;

    private List<MonthCardMag.MonthCard> m_monthCardEveryDayAwardList;
    private List<OSPrizeItem> m_OSprizeItemList = new List<OSPrizeItem>();

    void Awake()
    {
        // init must run first because RegisterAllMessages adds a listener to the button that init
        // looks up.
        init();
        RegisterAllMessages();
    }

    void OnEnable()
    {
        mReset();
    }

    void init()
    {
        _transform = transform;
        m_oSGetAwardBB = _transform.Find("OSGetAwardB").GetComponent(typeof(Button)) as Button;
        m_oSGetAward_grayBB = _transform.Find("OSGetAward_grayB").GetComponent(typeof(Button)) as Button;
        m_oSGrid = _transform.Find("OSGrid").gameObject;
        m_oSPrizeItem = _transform.Find("OSGrid/OSPrizeItem").gameObject;
    }

    void RegisterAllMessages()
    {
        //领取按钮
        m_oSGetAwardBB.onClick.AddListener(ResponseOSGetAwardB);
    }

    void mReset()
    {
        m_monthCardEveryDayAwardList = MonthCardMag.Internals.GetFSeverydayAward();
        mEveryDayAward();

        // 按钮状态。
        setGetAwardBtnState(!MonthCardMag.Internals.IsSupremacySetLastSign(GlobalData.CurrentTime));
    }

    void mEveryDayAward()
    {
        // Cells are only ever added: the loop starts at the current cell count, so 3 cells and 5
        // awards clone 2 more, and surplus cells from a longer earlier list are left untouched.
        for (int i = m_OSprizeItemList.Count; i < m_monthCardEveryDayAwardList.Count; i++)
        {
            GameObject itemObj = Instantiate(m_oSPrizeItem);
            itemObj.transform.SetParent(m_oSGrid.transform);
            itemObj.SetActive(true);
            itemObj.transform.localPosition = Vector3.zero;
            itemObj.transform.localScale = Vector3.one;

            OSPrizeItem script = itemObj.GetComponent(typeof(OSPrizeItem)) as OSPrizeItem;
            script.zAwake();
            m_OSprizeItemList.Add(script);
        }
        // Every award refreshes its cell on each enable, so reused cells show the current list.
        for (int i = 0; i < m_monthCardEveryDayAwardList.Count; i++)
        {
            m_OSprizeItemList[i].mReset(m_monthCardEveryDayAwardList[i]);
        }
    }

    void ResponseOSGetAwardB()
    {
        //领取至尊月卡奖励
        MonthCardMag.Internals.SaveSupremeCmccR(GlobalData.CurrentTime.ToString());

        List<ObjectInfo> objectinfoList = new List<ObjectInfo>();
        for (int i = 0; i < m_monthCardEveryDayAwardList.Count; i++)
        {
            objectinfoList.Add(m_monthCardEveryDayAwardList[i].monthObjectInfo);
        }
        AddObjectManager.Instance.AddObjectByObjectInfoList(objectinfoList, 81);

        //领取奖品提示
        PopUiManager.GetInstance().ShowFailMonthCardAward("成功领取奖励!");

        //设置按钮状态
        setGetAwardBtnState(true);
    }

    //设置领取按钮状态
    void setGetAwardBtnState(bool claimed)
    {
        // Exactly one of the two buttons is visible at a time.
        m_oSGetAwardBB.gameObject.SetActive(!claimed);
        m_oSGetAward_grayBB.gameObject.SetActive(claimed);
    }
}
