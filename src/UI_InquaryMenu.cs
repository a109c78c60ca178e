/*
 * Message-board panel. Init wires the send button and writes a fixed greeting line. Each send
 * passes the input text to the callback and then clears the field.
 */
using UnityEngine;
using System;

public class UI_InquaryMenu : UI_FloatMenu {
    public UITextList m_TextBoard;
    public UIInput m_Input;
    public GameObject m_SendButton;

    Action<string> d_OnSendClick;

	public void Init(Action<string> i_callback) {
        Init();
        UIEventListener.Get (m_SendButton).onClick = OnSendClick;
        d_OnSendClick = i_callback;
		WriteMessage ("歡迎使用問題回覆系統");
	}

	public void WriteMessage (string i_text) {
		m_TextBoard.Add (i_text);
	}

	void OnSendClick(GameObject i_go) {
        if (d_OnSendClick != null) {
            d_OnSendClick(m_Input.value);
        }
        // The field is cleared even with no callback, and empty input is still forwarded.
        m_Input.value = string.Empty;
    }
}
