/*
 * Base for pop-up panels. Init wires the close button and subscribes to every tab button. OpenUI
 * resets the panel to tab 0, and OpenTab keeps m_NowTab and the tab buttons' on/off state in step.
 * d_OnTabOpen is told of each tab change before the buttons switch.
 */
using UnityEngine;
using System;

public class UI_FloatMenu : MonoBehaviour {
    public GameObject m_CloseButton;
    public TabSwitchButton[] m_TabButton;
    public int m_NowTab;

    public Action<int> d_OnTabOpen;

    public virtual void Init() {
        UIEventListener.Get(m_CloseButton).onClick = OnCloseClick;
        for (int i = 0; i < m_TabButton.Length; i++) {
            m_TabButton[i].d_OnButtonClick += OnTabClick;
        }
    }

    /// <summary>
    /// d_OnTabOpen(0) fires on every open, even when tab 0 is already current; the buttons switch
    /// only if another tab was left open.
    /// </summary>
    public virtual void OpenUI() {
        if (d_OnTabOpen != null) {
            d_OnTabOpen(0);
        }
        gameObject.SetActive(true);
        if (m_NowTab != 0) {
            m_TabButton[m_NowTab].SwitchOff();
            m_NowTab = 0;
            m_TabButton[0].SwitchOn();
        }
    }

    public void CloseUI() {
        gameObject.SetActive(false);
    }

    void OnCloseClick(GameObject i_go) {
        CloseUI();
    }

    void OnTabClick(int i_index) {
        OpenTab(i_index);
    }

    /// <summary>
    /// A click on the tab that is already current does nothing.
    /// </summary>
    public void OpenTab(int i_index) {
        if (m_NowTab != i_index) {
            if (d_OnTabOpen != null) {
                d_OnTabOpen(i_index);
            }
            m_TabButton[m_NowTab].SwitchOff();
            m_NowTab = i_index;
            m_TabButton[i_index].SwitchOn();
        }
    }
}
