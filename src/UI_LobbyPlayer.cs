/*
 * Holds references for the lobby player bar: eight navigation buttons and a SpriteNumber for the
 * jackpot. OpenUI and CloseUI only toggle the whole object.
 */
using UnityEngine;

public class UI_LobbyPlayer : MonoBehaviour {

	public GameObject m_AccInfoButton;
    public GameObject m_StoneButton;
    public GameObject m_ShopButton;
    public GameObject m_MissionButton;
    public GameObject m_MailButton;
    public GameObject m_SettingButton;
    public GameObject m_FriendButton;
    public GameObject m_LobbyButton;
    public SpriteNumber m_jackpot;

    public void OpenUI() {
        gameObject.SetActive(true);
    }

    public void CloseUI() {
        gameObject.SetActive(false);
    }

}
