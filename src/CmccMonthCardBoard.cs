/*
 * Chooses which two of four month-card panels under this object to show, based on the common and
 * supremacy card states that MonthCardMag reports. Awake finds the four child Images by name and
 * hides them all. Each OnEnable then turns on one panel for each card kind. It also asks
 * PopGiftManager for the time and passes OnGetTime as the callback.
 */
using GameDefine;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class CmccMonthCardBoard:MonoBehaviour
{
    private Transform _transform;
    private Image m_ownCommonCardI;//自己订阅过普通月卡
    private Image m_firstsupremacyCardI;//第一次购买至尊月卡
    private Image m_ownsupremacyCardI;//自己订阅至尊月卡
    private Image m_firstCommonCardI;//第一次购买普通月卡
    void Awake()
    {
        this.init();
        this.RegisterAllMessages();
        this.executeInit();
    }
    void OnEnable()
    {
        this.mReset();
        getTime();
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
        // Find uses exact child names, so a renamed child makes Find return null and this line
        // throw.
        this.m_ownCommonCardI = this._transform.Find("OwnCommonCard").GetComponent(typeof(Image)) as Image;
        this.m_firstsupremacyCardI = this._transform.Find("FirstsupremacyCard").GetComponent(typeof(Image)) as Image;
        this.m_ownsupremacyCardI = this._transform.Find("OwnsupremacyCard").GetComponent(typeof(Image)) as Image;
        this.m_firstCommonCardI = this._transform.Find("FirstCommonCard").GetComponent(typeof(Image)) as Image;
    }
    private void RegisterAllMessages()
    {
    }
    private void UnregisterAllMessages()
    {
    }
    private void executeInit()
    {
        // All four panels start hidden, and this happens once, in Awake; mReset only switches
        // panels on.
        m_firstCommonCardI.gameObject.SetActive(false);
        m_ownCommonCardI.gameObject.SetActive(false);
        m_firstsupremacyCardI.gameObject.SetActive(false);
        m_ownsupremacyCardI.gameObject.SetActive(false);
    }
    private void mReset()
    {
        // Each branch pairs one common-card panel with one supremacy panel: a state of 0 shows the
        // "first" panel and a state of 1 shows the "own" panel. For example, common 1 with
        // supremacy 0 shows OwnCommonCard and FirstsupremacyCard. Any value other than 0 or 1
        // matches no branch and turns nothing on.
        if (MonthCardMag.Internals.GetCommonCmcc()==0&&MonthCardMag.Internals.GetSupremacyCmcc()==0)
        {
            m_firstCommonCardI.gameObject.SetActive(true);
            m_firstsupremacyCardI.gameObject.SetActive(true);
        }
        else if (MonthCardMag.Internals.GetCommonCmcc() == 1 && MonthCardMag.Internals.GetSupremacyCmcc() == 0)
        { 
            m_ownCommonCardI.gameObject.SetActive(true);
            m_firstsupremacyCardI.gameObject.SetActive(true);
        }
        else if (MonthCardMag.Internals.GetCommonCmcc() == 0 && MonthCardMag.Internals.GetSupremacyCmcc() == 1)
        {
            m_firstCommonCardI.gameObject.SetActive(true);
            m_ownsupremacyCardI.gameObject.SetActive(true);
        }
        else if (MonthCardMag.Internals.GetCommonCmcc() == 1 && MonthCardMag.Internals.GetSupremacyCmcc() == 1)
        {
            m_ownCommonCardI.gameObject.SetActive(true);
            m_ownsupremacyCardI.gameObject.SetActive(true);
        }
    }

    private void getTime()
    {
        // The result arrives later through OnGetTime, which checks only for the Successful status.
        PopGiftManager.Internals.GetTime(OnGetTime);
    }
    private void OnGetTime(PopGiftManager.ActiveNetStatus NetStatus)
    {
        if (NetStatus == PopGiftManager.ActiveNetStatus.Successful)
        {

        }
    }
}
