/*
 * Opens through the base and then writes the uid and code strings into their labels; it also holds
 * a print button reference.
 */
using UnityEngine;

public class UI_PrintMCode : UI_FloatMenu {
    
    public UILabel m_uid;
    public UILabel m_mCode;

    public GameObject m_PrintButton;

    public void OpenUI(string i_uid, string i_mCode) {
        base.OpenUI();
        m_uid.text = i_uid;
        m_mCode.text = i_mCode;
    }
}
