/*
 * One mail title row. SetItem shows it with a title, a light or plain background and a key, and
 * after Init a click sends that key to the callback. CloseUI hides the row.
 */
using UnityEngine;

public class MailTitleItem : MonoBehaviour {
    public UILabel m_Title;
    public UISprite m_ItemBG;
    public GameObject m_ItemButton;

    private MailType m_MailType;
    private string m_Url;

    private string m_key;
    private System.Action<string> d_OnItemClick;
	// Use this for initialization
	public void Init (System.Action<string> i_callBack) {
        UIEventListener.Get(m_ItemButton).onClick = OnItemClick;
        d_OnItemClick = i_callBack;
	}

    public void SetItem(string i_title, bool i_isLight, string i_key)
    {
        gameObject.SetActive(true);
        m_Title.text = i_title;
        SetItemBG(i_isLight);
        m_key = i_key;
    }
    public void CloseUI()
    {
        gameObject.SetActive(false);
    }

    public void SetItemBG(bool i_isLight)
    {
        if (i_isLight)
        {
            m_ItemBG.spriteName = "Mailbox_Board_Light";
        }
        else {
            m_ItemBG.spriteName = "Mailbox_Board";
        }
    }

    void OnItemClick(GameObject i_go) {
        if (d_OnItemClick != null) {
            d_OnItemClick(m_key);
        }
        // The background turns light after the callback runs, so it overrides any background the
        // callback set on this row.
        SetItemBG(true);
    }
}
