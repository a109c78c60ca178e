using UnityEngine;

/// <summary>
/// One tab of a set (the friend list's Friend, Search, Invite tabs): pressing it shows its panel
/// and hides the other tabs' panels.
/// </summary>
public class ButtonRadioSwitchPanel : MonoBehaviour
{
	public GameObject panel;
	public ButtonRadioSwitchPanel[] group;

	public void OnPress(bool pressed)
	{
		if(!pressed) return;
		foreach(ButtonRadioSwitchPanel tab in group)
			if(tab != null && tab != this) tab.panel.SetActive(false);
		panel.SetActive(true);
	}
}
