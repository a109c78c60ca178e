/*
 * Makes the whole item object clickable and passes its inspector-set cost, count and key to the
 * callback given to Init.
 */
using UnityEngine;
using System;

public class ShopItem : MonoBehaviour {
	public int m_Cost;
	public int m_GetCount;

	public string m_Key;

	public Action<int,int,string> d_OnItemClick;

	public void Init (Action<int, int, string> i_callback) {
        UIEventListener.Get(gameObject).onClick = OnItemClick;
        d_OnItemClick = i_callback;
	}

	public void OnItemClick (GameObject i_go) {
        if (d_OnItemClick != null) {
			d_OnItemClick (m_Cost, m_GetCount, m_Key);
		}
	}
}
