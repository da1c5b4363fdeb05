/*
 * Displays one month-card reward as an icon, looked up by object id, and a text label holding the
 * reward's name. zAwake must run before mReset: its check against the cached transform makes the
 * child lookups happen only on the first call, and mReset then copies the MonthCard in and updates
 * both UI elements.
 */
using GameDefine;
using UnityEngine;
using UnityEngine.UI;

public class OSPrizeItem : MonoBehaviour
{
    private Transform _transform;
    private Image m_imageI;
    private Text m_numTextT;
    
    private MonthCardMag.MonthCard m_MonthCardEveryDayStruct;

    public void zAwake()
    {
        // _transform is null until init assigns it, so the first call passes and later calls skip.
        if (_transform != transform)
        {
            init();
            executeInit();
            RegisterAllMessages();
        }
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
        m_imageI = _transform.Find("Image").GetComponent(typeof(Image)) as Image;
        m_numTextT = _transform.Find("NumText").GetComponent(typeof(Text)) as Text;
    }

    void RegisterAllMessages()
    {
    }

    void UnregisterAllMessages()
    {
    }

    void executeInit()
    {
    }

    public void mReset(MonthCardMag.MonthCard _MonthCardEveryDayStruct)
    {
        m_MonthCardEveryDayStruct = _MonthCardEveryDayStruct;
        m_imageI.sprite = IconManager.Instance.GetSpriteOfItemByItemId(m_MonthCardEveryDayStruct.monthObjectInfo.objectId);
        m_numTextT.text = m_MonthCardEveryDayStruct.monthObjectName;
    }
}
