/*
 * Holds the array of machine items and toggles its own object on open and close.
 */
using UnityEngine;

public class UI_MachineMenu : MonoBehaviour {

    public MachineItem[] m_Item;

    public void OpenUI() {
        gameObject.SetActive(true);
    }

    public void CloseUI() {
        gameObject.SetActive(false);
    }
}
