/*
 * Shows a message panel whose text is set by mReset and whose Sure button writes a debug log.
 * Awake binds the button and text under panelBg/shopSuccess and attaches the click handler.
 * OnDestroy removes every listener from that button.
 */
using UnityEngine;
using GameDefine;
using UnityEngine.UI;
using UnityEngine.Events;

public class FailDredgeMonth : MonoBehaviour
{
    private Transform _transform;
    private Button m_sureB;
    private Text m_buySuccessTextT;

    void Awake()
    {
        this.init();
        this.RegisterAllMessages();
        this.executeInit();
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
        this.m_sureB = this._transform.Find("panelBg/shopSuccess/Sure").GetComponent(typeof(Button)) as Button;
        this.m_buySuccessTextT = this._transform.Find("panelBg/shopSuccess/BuySuccessText").GetComponent(typeof(Text)) as Text;
    }
    private void RegisterAllMessages()
    {
        this.m_sureB.onClick.AddListener(ResponseSure);
    }
    private void UnregisterAllMessages()
    {
        this.m_sureB.onClick.RemoveAllListeners();
    }
    private void executeInit()
    {
    }
    public void mReset(string _message)
    {
        // Replaces the whole text with the given message; no other part of the panel changes.
        m_buySuccessTextT.text = _message;
    }
    private void ResponseSure()
    {
        
        // The log line is a fixed string and does not include the button or the message.
        Debug.Log("OK + m_sureB");
    }
}
