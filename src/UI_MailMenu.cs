/*
 * Mail panel. It shows one mail's text and, by mail type, a web-page, receive or already-received
 * area. Init wires the delete and function buttons to three callbacks. SetMailDetail records the
 * type, URL and key that later clicks use, and OpenUI resets the highlighted item before the base
 * open.
 */
using UnityEngine;
using System;

public class UI_MailMenu : UI_FloatMenu {
    public LoopScroll m_MailLoopScroll;
    public MailTitleItem[] m_MailItem;

    public string m_NowLightItem;

    public UILabel m_ContentText;
    public GameObject m_DelButton;
    public GameObject m_FunButton;

    public GameObject m_WebPageRoot;
    public GameObject m_ReceiveRoot;
    public GameObject m_HaveReceiveRoot;

    MailType m_mailType;

    string m_url;
    string m_key;

    public Action<string> d_OnDelClick;
    public Action<string> d_OnReceiveClick;
    public Action<string> d_OnWebPageClick;

    public void Init(Action<string> i_onDel, Action<string> i_onReceive, Action<string> i_onWebPage) {
        Init();
        d_OnDelClick = i_onDel;
        d_OnReceiveClick = i_onReceive;
        d_OnWebPageClick = i_onWebPage;
        UIEventListener.Get(m_DelButton).onClick = OnDelClick;
        UIEventListener.Get(m_FunButton).onClick = OnFunClick;
    }

    public override void OpenUI() {
        // "null" is a literal string, not a null reference. It is set before base.OpenUI, so a tab
        // handler fired there sees the reset value.
        m_NowLightItem = "null";
        base.OpenUI();
    }

    public void SetMailDetail(string i_text, MailType i_type, string i_url, string i_key) {
        m_ContentText.text = i_text;
        m_mailType = i_type;
        // For WebPage, Receive and HaveReceive exactly one root is shown; any other type hides all
        // three.
        m_WebPageRoot.SetActive(i_type == MailType.WebPage);
        m_ReceiveRoot.SetActive(i_type == MailType.Receive);
        m_HaveReceiveRoot.SetActive(i_type == MailType.HaveReceive);

        m_url = i_url;
        m_key = i_key;
    }

    /// <summary>
    /// Sends the key from the last SetMailDetail, which is still null if SetMailDetail has not run.
    /// </summary>
    public void OnDelClick (GameObject i_go) {
		if (d_OnDelClick != null) {
			d_OnDelClick(m_key);
		}
    }

    /// <summary>
    /// Only WebPage (which sends m_url) and Receive (which sends m_key) act; HaveReceive and other
    /// types do nothing.
    /// </summary>
    public void OnFunClick (GameObject i_go) {
        if (m_mailType == MailType.WebPage) {
            if (d_OnWebPageClick != null) {
                d_OnWebPageClick(m_url);
            }
        } else if (m_mailType == MailType.Receive) {
			if (d_OnReceiveClick != null) {
				d_OnReceiveClick(m_key);
			}
		}
    }
}
