/*
 * One cell of the check-in calendar: pressing shows its localized tooltip, and releasing asks the
 * check-in tab to collect that cell's day once Setup has assigned it an index.
 */
using UnityEngine;

public class CheckinButt : MonoBehaviour
{
	public UISprite mySprite;
	public UISprite itemSprite;
	string tooltip;
	int id=-1;
	public UISprite tick;
	public UILabel qtyLabel;

	public void Setup(string _tooltip, int _id)
	{
		id = _id;
		tooltip = _tooltip;
	}

	void OnPress(bool pressed)
	{
		if(pressed)
		{
			UITooltip.Show(TextLocalization.Language.text(tooltip));
		}
		else
		{
			if(id>=0) CheckinTab.instance.Collect(id);
		}
	}
}
