/*
 * Confirmation panel for buying coins. It keeps the cost, count and key from OpenUI and returns
 * all three through the Init callback when the check button is clicked.
 */
using UnityEngine;
using System;

public class UI_CheckBuyCoin : UI_FloatMenu {
    public UILabel m_message;
    int m_cost;
    int m_count;
    string m_key;
    public GameObject m_CheckButton;

    Action<int, int, string> d_OnCheckClick;

    public void Init(Action<int, int, string> i_callback)
    {
        Init();
        UIEventListener.Get(m_CheckButton).onClick = OnCheckClick;
        d_OnCheckClick = i_callback;
    }

    /// <summary>
    /// The fields are stored before base.OpenUI runs, and the prompt is written after the panel is
    /// active. N0 adds group separators and no decimals, so 1500000 reads as 1,500,000 under a
    /// comma-grouping culture.
    /// </summary>
    public void OpenUI(int i_cost, int i_count, string i_key) {

        m_cost = i_cost;
        m_count = i_count;
        m_key = i_key;
        base.OpenUI();
        m_message.text = "Are you sure buy " + i_count.ToString("N0") + " coin?";
    }

    void OnCheckClick(GameObject i_go)
    {
        if (d_OnCheckClick != null)
        {
            d_OnCheckClick(m_cost ,m_count ,m_key);
        }
    }

}
