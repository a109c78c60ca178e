/*
 * Confirmation panel for unlocking spins. OpenUI shows the cost and stores the machine and spin
 * count, and the check button passes both to the Init callback.
 */
using UnityEngine;
using System;

public class UI_SpinUnlock : UI_FloatMenu {
    public UILabel m_Cost;
    public GameObject m_CheckButton;

    int m_Machine;
    int m_SpinTime;

    Action<int, int> d_OnCheckClick;

    public void Init(Action<int, int> i_callback) {
        Init();
        UIEventListener.Get(m_CheckButton).onClick = OnCheckClick;
        d_OnCheckClick = i_callback;
    }

    /// <summary>
    /// Does not call base.OpenUI, so this method does not activate the panel.
    /// </summary>
    public void OpenUI(int i_machine, int i_spinTime, int i_cost) {
        m_Cost.text = i_cost.ToString();
        m_Machine = i_machine;
        m_SpinTime = i_spinTime;
    }

    void OnCheckClick(GameObject i_go) {
        if (d_OnCheckClick != null) {
            d_OnCheckClick(m_Machine, m_SpinTime);
        }
    }
}
