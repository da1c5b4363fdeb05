/*
 * Shows one month-card reward as an icon and a name inside a prize grid. The owning panel must
 * call zAwake before mReset. zAwake looks up the Image and NumText children once, guarded by the
 * cached transform, and mReset then fills them from the given MonthCard.
 */
using GameDefine;
using UnityEngine;
using UnityEngine.UI;

public class OCPrizeItem : MonoBehaviour
{
    private Transform _transform;
    private Image m_imageI;
    private Text m_numTextT;

    private MonthCardMag.MonthCard m_MonthCardEveryDayStruct;

    public void zAwake()
    {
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
        // The icon is chosen by objectId alone; objectType and objectNum are not shown.
        m_imageI.sprite = IconManager.Instance.GetSpriteOfItemByItemId(m_MonthCardEveryDayStruct.monthObjectInfo.objectId);
        m_numTextT.text =m_MonthCardEveryDayStruct.monthObjectName;
    }
}
