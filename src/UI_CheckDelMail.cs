/*
 * Confirmation panel for deleting mail. It remembers the key passed to OpenUI and hands it to the
 * Init callback on the check click.
 */
using UnityEngine;
using System;

public class UI_CheckDelMail : UI_FloatMenu {
    public GameObject m_CheckButton;

    string m_Key;

    Action<string> d_OnCheckClick;

    public void Init(Action<string> i_callback) {
        Init();
        UIEventListener.Get(m_CheckButton).onClick = OnCheckClick;
        d_OnCheckClick = i_callback;
    }

    /// <summary>
    /// Only stores the key; this method does not activate the panel.
    /// </summary>
    public void OpenUI(string i_key) {
        m_Key = i_key;
    }

    void OnCheckClick(GameObject i_go)
    {
        if (d_OnCheckClick != null)
        {
            d_OnCheckClick(m_Key);
        }
    }
}
