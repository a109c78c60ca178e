/*
 * Shows one search result with a request button. SetItem activates the row, writes head, level,
 * name and time, and stores a key. Init binds the button so a click sends that stored key to the
 * callback, and CloseUI deactivates the row.
 */
using UnityEngine;

public class FriendSearchItem : MonoBehaviour {
    public UITexture m_Head;
    public SpriteNumber m_Level;
    public UILabel m_FriendName;
    public UILabel m_LastTime;
    public GameObject m_RequireButton;

    private string m_key;

    private System.Action<string> d_OnRequireClick;
	// Use this for initialization
	public void Init (System.Action<string> i_callBack) {
        UIEventListener.Get(m_RequireButton).onClick = OnRequireClick;
        d_OnRequireClick = i_callBack;
	}

    public void SetItem(Texture i_head, int i_level, string i_name, string i_time,string i_key) {
        gameObject.SetActive(true);
        SetHeadTexture(i_head);
        m_Level.SetNumber(i_level);
        m_FriendName.text = i_name;
        m_LastTime.text = i_time;
        m_key = i_key;
    }

    public void SetHeadTexture(Texture i_head) {
        if (i_head == null)
        {
            return;
        }
        else
        {
            m_Head.mainTexture = i_head;
        }
    }

    public void CloseUI() {
        gameObject.SetActive(false);
    }

    void OnRequireClick(GameObject i_go) {
        // Does nothing until Init supplies a non-null callback; the key sent is whatever the
        // latest SetItem stored.
        if (d_OnRequireClick != null) {
            d_OnRequireClick(m_key);
        }
    }
}
