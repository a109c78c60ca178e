/*
 * Shows one machine slot with its level and an overlay for its state, and reports clicks. SetItem
 * stores index and state, picks the overlay, and rebinds the item's own click to the given
 * callback. That callback then receives the stored index and state.
 */
using UnityEngine;

public class MachineItem : MonoBehaviour {
    public GameObject m_LockRoot;
    public GameObject m_CloseRoot;
    public UILabel m_level;


    private int m_index;
    private MachineState m_state;
    private System.Action<int, MachineState> d_OnItemClick;
    public void SetItem(int i_index, int i_level, MachineState i_state, System.Action<int, MachineState> i_callback)
    {
        m_index = i_index;
        m_state = i_state;
        m_level.text = i_level.ToString();
        // Open and Unlock both hide the lock and close overlays; any other state value leaves the
        // overlays as they were.
        switch(i_state){
            case MachineState.Open:
            case MachineState.Unlock:
            m_LockRoot.SetActive(false);
            m_CloseRoot.SetActive(false);
            break;
            case MachineState.Lock:
            m_LockRoot.SetActive(true);
            m_CloseRoot.SetActive(false);
            break;
            case MachineState.Close:
            m_LockRoot.SetActive(false);
            m_CloseRoot.SetActive(true);
            break;
        }
        d_OnItemClick = i_callback;
        UIEventListener.Get(gameObject).onClick = OnItemClick;
    }

    private void OnItemClick(GameObject i_go)
    {
        if (d_OnItemClick != null)
        {
            d_OnItemClick(m_index, m_state);
        }
    }
}
