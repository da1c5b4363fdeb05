/*
 * Displays one daily reward in the supremacy card panel. FirstsupremacyCardPannel clones this
 * item, calls zAwake to bind its Image and NumText children, then calls mReset with a reward to
 * fill them.
 */
using GameDefine;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class FSPrizeItem : MonoBehaviour
{

    private Transform _transform;
    private Image m_imageI;
    private Text m_numTextT;

    private MonthCardMag.MonthCard m_MonthCardEveryDayStruct;

    public void zAwake()
    {

        // The binding runs once per instance, while _transform is still unset.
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
        this.m_imageI = this._transform.Find("Image").GetComponent(typeof(Image)) as Image;
        this.m_numTextT = this._transform.Find("NumText").GetComponent(typeof(Text)) as Text;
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
        m_imageI.sprite = IconManager.Instance.GetSpriteOfItemByItemId(m_MonthCardEveryDayStruct.monthObjectInfo.objectId);
        // Unlike the common panel's item, this label shows only the name, with no count.
        m_numTextT.text = m_MonthCardEveryDayStruct.monthObjectName;
    }
}
