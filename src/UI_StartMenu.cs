/*
 * Holds the start button reference and toggles its own object on open and close.
 */
using UnityEngine;

public class UI_StartMenu : MonoBehaviour {

    public GameObject m_StartButton;

    public void OpenUI() {
        gameObject.SetActive(true);
    }

    public void CloseUI() {
        gameObject.SetActive(false);
    }

}
