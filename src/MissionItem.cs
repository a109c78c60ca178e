/*
 * Fills one mission row from the values given to SetItem and reports clicks on its receive button
 * back to its owner. Init binds the button once and stores the callback. SetItem then shows the
 * row, sets the machine sprite, condition, reward icon and amount, and records the completion flag
 * and key that a later click forwards. CloseUI only hides the row.
 */
using UnityEngine;
using System;

public class MissionItem : MonoBehaviour {
	public UISprite m_Machine;
	public UILabel m_Condition;
	public UISprite m_RewardIcon;
	public UILabel m_RewardValue;

	public GameObject m_OnDisplay;
	public GameObject m_OffDisplay;
	public GameObject m_ReceiveButton;

	bool m_isComplete;
	string m_key;
	Action<bool, string> d_OnReceiveClick;

    public void Init(Action<bool, string> i_callBack) {
		UIEventListener.Get (m_ReceiveButton).onClick = OnReceiveClick;
		d_OnReceiveClick = i_callBack;
	}

	public void SetItem (int i_machine, string i_condition, RewardType i_rewardType, int i_rewardValue, bool i_isComplete, string i_key) {
        gameObject.SetActive(true);
		SetMachineTopic (i_machine);
		m_Condition.text = i_condition;
		SetRewardIcon (i_rewardType);
		m_RewardValue.text = i_rewardValue.ToString ();
		SetButtonDisplay (i_isComplete);
		m_isComplete = i_isComplete;
		m_key = i_key;
	}

	public void CloseUI () {
		gameObject.SetActive (false);
	}

	void SetMachineTopic (int i_machine) {
		m_Machine.spriteName = "Txt_" + i_machine.ToString();
	}

	/// <summary>
	/// Coin, Stone and Exp each pick a sprite; any other type keeps the previous sprite, and
	/// MakePixelPerfect then resizes the icon to whichever sprite is set.
	/// </summary>
	void SetRewardIcon (RewardType i_rewardType) {
		if (i_rewardType == RewardType.Coin) {
            m_RewardIcon.spriteName = "Alto_Coin";
		} else if (i_rewardType == RewardType.Stone) {
            m_RewardIcon.spriteName = "Alto_Gem";
        }
        else if (i_rewardType == RewardType.Exp)
        {
            m_RewardIcon.spriteName = "EXP_Icon";
        }
        m_RewardIcon.MakePixelPerfect();
	}

	void SetButtonDisplay (bool i_isComplete) {
		m_OnDisplay.SetActive (i_isComplete);
		m_OffDisplay.SetActive (!i_isComplete);
	}

	/// <summary>
	/// The click is forwarded whether or not the mission is complete; the callback gets the flag
	/// from the last SetItem and decides what to do.
	/// </summary>
	void OnReceiveClick (GameObject i_go) {
		if (d_OnReceiveClick != null) {
			d_OnReceiveClick(m_isComplete, m_key);
		}
	}
}
