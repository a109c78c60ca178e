/*
 * Shows the server's achievement value for the configured key on this object's label on each
 * enable, or "0" when that entry is null.
 */
using UnityEngine;
using ZallaDexLogin;

public class AchieveLabel : MonoBehaviour
{
	public string achieve;
	UILabel label;

	void Awake()
	{
		label = GetComponent<UILabel>();
	}

	void OnEnable()
	{
		if(GameServer.Achieve[achieve]==null) label.text = "0";
		else label.text = (string)GameServer.Achieve[achieve];
	}
}
