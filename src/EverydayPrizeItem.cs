/*
 * Displays one daily month-card reward as an icon and a label made of the count, an x, then the
 * name. The creator first calls zAwake to bind the EveryImage and EveryText children, then calls
 * mReset with a MonthCardMag.MonthCard to fill them.
 */
using GameDefine;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class EverydayPrizeItem : MonoBehaviour
{

    private Transform _transform;
    private Image m_everyImageI;
    private Text m_everyTextT;

    private MonthCardMag.MonthCard m_MonthCardEveryDayStruct;

    public void zAwake()
    {
       
        // _transform starts out null, so the first call binds the children; later calls find it
        // equal to this transform and skip the binding.
        if (_transform != base.transform)
        {
            this.init();
            this.executeInit();
            this.RegisterAllMessages();
        }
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
        this.m_everyImageI = this._transform.Find("EveryImage").GetComponent(typeof(Image)) as Image;
        this.m_everyTextT = this._transform.Find("EveryText").GetComponent(typeof(Text)) as Text;
    }
    private void RegisterAllMessages()
    {
    }
    private void UnregisterAllMessages()
    {
    }
    private void executeInit()
    {
       
    }
    public void mReset(MonthCardMag.MonthCard _MonthCardEveryDayStruct)
    {
        
        m_MonthCardEveryDayStruct = _MonthCardEveryDayStruct;
        m_everyImageI.sprite = IconManager.Instance.GetSpriteOfItemByItemId(m_MonthCardEveryDayStruct.monthObjectInfo.objectId);
        // The count comes first: an objectNum of 5 with the name Coin gives "5xCoin".
        m_everyTextT.text = string.Format("{0}x{1}", m_MonthCardEveryDayStruct.monthObjectInfo.objectNum, m_MonthCardEveryDayStruct.monthObjectName);
    }
}
