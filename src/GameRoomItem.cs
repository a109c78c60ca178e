/*
 * Displays one game room entry and reports clicks. SetItem writes the pay, bet range and level
 * label, toggles the lock, unlock and recommend visuals, and stores the lock flag and machine
 * number. After Init, a click passes machine, m_RoomLevel and lock flag to the callback.
 */
using UnityEngine;

public class GameRoomItem : MonoBehaviour {
    public UILabel m_Pay;
    public UILabel m_MiniBet;
    public UILabel m_MaxBet;
    public UILabel m_ReqLevel;
    public GameObject m_UnlockRoot;
    public GameObject m_LockRoot;
    public GameObject m_Recommend;
    public GameObject m_RoomButton;
    private int m_Machine;
    /// <summary>
    /// Set outside SetItem, for example in the inspector; SetItem never changes it.
    /// </summary>
    public int m_RoomLevel;
    private bool m_isLock;

    public System.Action<int, int, bool> d_OnRoomClick;
    public void Init(System.Action<int, int, bool> i_callback)
    {
        UIEventListener.Get(m_RoomButton).onClick = OnRoomClick;
        d_OnRoomClick = i_callback;
    }
    public void SetItem(int i_pay, int i_mini, int i_max, int i_level, bool i_isLock, bool i_isRecommend, int i_machine)
    {
        m_Pay.text = "$" + i_pay.ToString();
        m_MiniBet.text = i_mini.ToString();
        m_MaxBet.text = i_max.ToString();
        m_ReqLevel.text = "Level " + i_level.ToString() + " or";
        m_isLock = i_isLock;
        m_UnlockRoot.SetActive(!i_isLock);
        m_LockRoot.SetActive(i_isLock);
        m_Recommend.SetActive(i_isRecommend);
        m_Machine = i_machine;
    }

    void OnRoomClick(GameObject i_go)
    {
        if (d_OnRoomClick != null)
        {
            // Locked rooms still report clicks, and the callback receives the lock flag to decide
            // what to do.
            d_OnRoomClick(m_Machine, m_RoomLevel, m_isLock);
        }
    }
}
