using UnityEngine;
using System;

public class UI_ResetPlayerName : UI_FloatMenu {
    public GameObject m_PayRoot;
    public GameObject m_FreeRoot;

	public UILabel m_Cost;
	public UIInput m_Input;

    public GameObject m_CheckButton;

    public Action<string> d_OnWantChangeName;
    
    public void Init(Action<string> i_callback) {
        Init();
        UIEventListener.Get(m_CheckButton).onClick = OnCheckClick;
        d_OnWantChangeName = i_callback;
    }

    /// <summary>
    /// OpenUI() here is the base virtual. A cost of 0 shows the free root and any other value shows
    /// the pay root, and the input is emptied on each open.
    /// </summary>
    public void OpenUI(int i_cost) {
        OpenUI();
        m_PayRoot.SetActive(i_cost != 0);
        m_FreeRoot.SetActive(i_cost == 0);
        m_Cost.text = i_cost.ToString();
        m_Input.value = string.Empty;
    }

	/// <summary>
	/// The raw input, possibly empty, goes to the callback.
	/// </summary>
	public void OnCheckClick (GameObject i_go) {
        if (d_OnWantChangeName != null) {
            d_OnWantChangeName(m_Input.value);
        }
    }
}
