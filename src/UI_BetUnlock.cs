/*
 * Confirmation panel for unlocking a bet. OpenUI shows the cost and remembers the machine and bet.
 * The check button hands that pair to the callback given to Init, which also runs the base setup.
 */
using UnityEngine;
using System;

public class UI_BetUnlock : UI_FloatMenu {
    public UILabel m_Cost;
    public GameObject m_CheckButton;

    int m_Machine;
    int m_Bet;

    Action<int, int> d_OnCheckClick;

    public void Init (Action<int, int> i_callback) {
        Init ();
        UIEventListener.Get (m_CheckButton).onClick = OnCheckClick;
        d_OnCheckClick = i_callback;
    }

    /// <summary>
    /// Does not call base.OpenUI, so this method does not activate the panel.
    /// </summary>
    public void OpenUI(int i_machine, int i_bet, int i_cost) {
        m_Cost.text = i_cost.ToString ();
        m_Machine = i_machine;
        m_Bet = i_bet;
    }

    void OnCheckClick (GameObject i_go) {
        if (d_OnCheckClick != null) {
            d_OnCheckClick (m_Machine, m_Bet);
        }
    }
}
