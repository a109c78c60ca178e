/*
 * Holds three lobby button references and shows or hides its whole object through OpenUI and
 * CloseUI.
 */
using UnityEngine;

public class UI_LobbyMenu : MonoBehaviour {
    public GameObject m_EarnStoneButton;
    public GameObject m_ShopButton;
    public GameObject m_LadderButton;

    public void OpenUI() {
        gameObject.SetActive(true);
    }

    public void CloseUI() {
        gameObject.SetActive(false);
    }

}
