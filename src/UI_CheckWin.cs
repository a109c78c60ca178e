/*
 * Win result panel. It shows one win-level object and the point total, and its share button hides
 * the panel and passes the stored points to the Init callback.
 */
using UnityEngine;
using System;

public class UI_CheckWin : UI_FloatMenu {
    public GameObject[] m_WinLevel;
    public SpriteNumber m_PointUI;
    public GameObject m_ShareButton;

    ulong m_winPoint;

    Action<ulong> d_OnShareClick;

	public void Init (Action<ulong> i_callback) {
        Init();
        UIEventListener.Get(m_ShareButton).onClick = OnShareClick;
        d_OnShareClick = i_callback;
    }

	/// <summary>
	/// Only the object whose index equals i_winLevel is shown; a value outside the array hides them
	/// all. The points go both to the sprite number and to m_winPoint for sharing.
	/// </summary>
	public void OpenUI (int i_winLevel, ulong i_point) {
	    for(int i = 0; i < m_WinLevel.Length; i++) {
            m_WinLevel[i].SetActive(i == i_winLevel);
        }
        m_PointUI.SetNumber(i_point);
		m_winPoint = i_point;
    }

	/// <summary>
	/// The panel is hidden before the callback runs.
	/// </summary>
	void OnShareClick (GameObject i_go) {
        gameObject.SetActive(false);
        if (d_OnShareClick != null) {
            d_OnShareClick(m_winPoint);
        }
    }
}
