/*
 * Holds the Facebook button reference and toggles its own object on open and close.
 */
using UnityEngine;

public class UI_LoginMenu : MonoBehaviour {
    public GameObject m_FbButton;

    public void OpenUI() {
        gameObject.SetActive(true);
    }

    public void CloseUI() {
        gameObject.SetActive(false);
    }
}
