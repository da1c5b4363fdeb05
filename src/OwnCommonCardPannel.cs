/*
 * Drives the common month-card panel: a grid of reward cells cloned from a template, plus a claim
 * button and a gray button. Awake finds the children, wires the button handlers and hides all
 * three buttons. Each OnEnable reloads the daily rewards from MonthCardMag.Internals, creates any
 * missing cells and picks the visible button from the saved last-claim time. A claim click saves
 * the current time, grants the listed objects and switches to the gray button.
 */
using GameDefine;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System;

public class OwnCommonCardPannel : MonoBehaviour
{
    private Transform _transform;
    private Button m_oCSubscibeBB;
    private Button m_oCGetAwardBB;
    private Button m_oCGetAward_grayBB;
    private Image m_imageI;
    private Text m_numTextT;
    private GameObject m_oCGrid;
    private GameObject m_oCPrizeItem;


    private List<MonthCardMag.MonthCard> m_monthCardEveryDayAwardList;
    private List<OCPrizeItem> m_OCprizeItemList;
    private List<ObjectInfo> m_objectinfoList;

    private string m_message;


    void Awake()
    {
        init();
        RegisterAllMessages();
        executeInit();
    }

    void OnEnable()
    {
        mReset();
    }

    void OnDisable()
    {
    }

    void OnDestroy()
    {
        UnregisterAllMessages();
    }

    void init()
    {
        _transform = transform;
        m_oCSubscibeBB = _transform.Find("OCSubscibeB").GetComponent(typeof(Button)) as Button;
        m_oCGetAwardBB = _transform.Find("OCGetAwardB").GetComponent(typeof(Button)) as Button;
        m_oCGetAward_grayBB = _transform.Find("OCGetAward_grayB").GetComponent(typeof(Button)) as Button;
        m_imageI = _transform.Find("OCGrid/OCPrizeItem/Image").GetComponent(typeof(Image)) as Image;
        m_numTextT = _transform.Find("OCGrid/OCPrizeItem/NumText").GetComponent(typeof(Text)) as Text;
        m_oCGrid = _transform.Find("OCGrid").gameObject;
        m_oCPrizeItem = _transform.Find("OCGrid/OCPrizeItem").gameObject;
    }

    void RegisterAllMessages()
    {
        //订阅按钮
        m_oCSubscibeBB.onClick.AddListener(ResponseOCSubscibeB);
        //领取按钮
        m_oCGetAwardBB.onClick.AddListener(ResponseOCGetAwardB);
        m_oCGetAward_grayBB.onClick.AddListener(ResponseOCGetAward_grayB);
    }

    void UnregisterAllMessages()
    {
        m_oCSubscibeBB.onClick.RemoveAllListeners();
        m_oCGetAwardBB.onClick.RemoveAllListeners();
        m_oCGetAward_grayBB.onClick.RemoveAllListeners();
    }

    void executeInit()
    {
        m_monthCardEveryDayAwardList = new List<MonthCardMag.MonthCard>();
        m_OCprizeItemList = new List<OCPrizeItem>();
        m_objectinfoList = new List<ObjectInfo>();

        m_oCSubscibeBB.gameObject.SetActive(false);
        m_oCGetAwardBB.gameObject.SetActive(false);
        m_oCGetAward_grayBB.gameObject.SetActive(false);

        // The award list is still empty here, so no cells are created; the real fill happens in
        // mReset, which OnEnable runs after Awake.
        mEveryDayAward();
    }

    void mReset()
    {
        m_monthCardEveryDayAwardList = MonthCardMag.Internals.GetEverydayAward();
        mEveryDayAward();

        // 按钮状态。
        DateTime curTime = GlobalData.CurrentTime;
        // Negated: setGetAwardBtnState(true) shows the gray button, so a claim that is due shows
        // the claim button.
        setGetAwardBtnState(!MonthCardMag.Internals.IsCommonSetLastSign(curTime));
    }

    void mEveryDayAward()
    {
        // Cells are only ever added: with two rewards and no cells, two clones are made, and on
        // later enables the difference is 0, so the existing cells are just refilled. Cells beyond
        // the list's count keep their last contents.
        int needInstantiateCount = m_monthCardEveryDayAwardList.Count - m_OCprizeItemList.Count;

        if (needInstantiateCount > 0)
        {
            for (int i = 0; i < needInstantiateCount; i++)
            {
                // The template stays in the grid and is not added to m_OCprizeItemList; each clone
                // is reparented to the grid with zero local position and unit scale.
                GameObject itemObj = Instantiate(m_oCPrizeItem);
                itemObj.transform.SetParent(m_oCGrid.transform);
                itemObj.SetActive(true);
                itemObj.transform.localPosition = Vector3.zero;
                itemObj.transform.localScale = Vector3.one;

                OCPrizeItem script = itemObj.GetComponent(typeof(OCPrizeItem)) as OCPrizeItem;
                // Must run before the mReset calls below, so that the cell's Image and Text
                // references exist.
                script.zAwake();
                m_OCprizeItemList.Add(script);
            }
        }
        for (int i = 0; i < m_monthCardEveryDayAwardList.Count; i++)
        {
            m_OCprizeItemList[i].mReset(m_monthCardEveryDayAwardList[i]);
        }
    }


    void ResponseOCSubscibeB()
    {

    }
    void ResponseOCGetAwardB()
    {
        //领取普通月卡奖励
        DateTime curTime = GlobalData.CurrentTime;
        // Saved before granting; this is the time IsCommonSetLastSign reads back on the next
        // OnEnable.
        MonthCardMag.Internals.SaveCommonCmccR(curTime.ToString());

        m_objectinfoList.Clear();
        // Grants exactly the rewards shown, copying each entry's monthObjectInfo into the reused
        // list.
        for (int i = 0; i < m_monthCardEveryDayAwardList.Count; i++)
        {
            m_objectinfoList.Add(m_monthCardEveryDayAwardList[i].monthObjectInfo);
        }
        AddObjectManager.Instance.AddObjectByObjectInfoList(m_objectinfoList, 81);

        //领取奖品提示
        m_message = "成功领取奖励!";
        PopUiManager.GetInstance().ShowFailMonthCardAward(m_message);

        //设置按钮状态
        m_oCGetAwardBB.gameObject.SetActive(false);
        m_oCGetAward_grayBB.gameObject.SetActive(true);
    }
    void ResponseOCGetAward_grayB()
    {

    }

    //设置领取按钮状态
    void setGetAwardBtnState(bool claimed)
    {
        // Exactly one of the two buttons is visible after this call.
        m_oCGetAwardBB.gameObject.SetActive(!claimed);
        m_oCGetAward_grayBB.gameObject.SetActive(claimed);
    }

}
