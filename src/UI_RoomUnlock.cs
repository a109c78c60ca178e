/*
 * Confirmation panel for unlocking a room level. It remembers the machine and level from OpenUI
 * and passes both to the Init callback when the check button is clicked.
 */
using UnityEngine;
using System;

public class UI_RoomUnlock : UI_FloatMenu {
    public UILabel m_Cost;
    public GameObject m_CheckButton;

    int m_Machine;
    int m_Level;

    Action<int, int> d_OnCheckClick;

    public void Init(Action<int, int> i_callback) {
        Init();
        UIEventListener.Get(m_CheckButton).onClick = OnCheckClick;
        d_OnCheckClick = i_callback;
    }

    /// <summary>
    /// Opens through base.OpenUI before filling the cost, so the base tab reset runs first.
    /// </summary>
    public void OpenUI(int i_machine, int i_level, int i_cost) {
        base.OpenUI();
        m_Cost.text = i_cost.ToString();
        m_Machine = i_machine;
        m_Level = i_level;
    }

    void OnCheckClick(GameObject i_go) {
        if (d_OnCheckClick != null) {
            d_OnCheckClick(m_Machine, m_Level);
        }
    }
}
