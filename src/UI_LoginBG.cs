/*
 * Shows the player ID text in its label and toggles its own object through OpenUI and CloseUI.
 */
using UnityEngine;

public class UI_LoginBG : MonoBehaviour {
    public UILabel m_PlayID;

    public void SetID(string i_id) {
        m_PlayID.text = i_id;
    }

    public void OpenUI() {
        gameObject.SetActive(true);
    }

    public void CloseUI() {
        gameObject.SetActive(false);
    }
}
