/*
 * Lets a tab button report its index and switch two groups of objects. OnClick forwards m_Index to
 * d_OnButtonClick, which UI_FloatMenu subscribes to. SwitchOn and SwitchOff hand the m_Active and
 * m_Inactive arrays to GoUtil.SetActive with opposite flags.
 */
using UnityEngine;
using System;

public class TabSwitchButton : MonoBehaviour {
    public int m_Index;
    public GameObject[] m_Active;
    public GameObject[] m_Inactive;

    public Action<int> d_OnButtonClick;

    void OnClick() {
        if (d_OnButtonClick != null) {
            d_OnButtonClick(m_Index);
        }
    }

    public void SwitchOn() {
        for (int i = 0; i < m_Active.Length; i++) {
            GoUtil.SetActive(m_Active, true);
        }
        for (int i = 0; i < m_Inactive.Length; i++) {
            GoUtil.SetActive(m_Inactive, false);
        }
    }
    public void SwitchOff() {
        for (int i = 0; i < m_Active.Length; i++) {
            GoUtil.SetActive(m_Active, false);
        }
        for (int i = 0; i < m_Inactive.Length; i++) {
            GoUtil.SetActive(m_Inactive, true);
        }
    }
}
