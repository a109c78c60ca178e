using UnityEngine;

/// <summary>
/// The player's title in the lobby header: the title's word sprite on its back sprite.
/// </summary>
public class P5UI_125 : MonoBehaviour
{
	public UISprite titleBack;
	public UISprite titleWord;

	/// <summary>
	/// Shows a title by its key (e.g. "TLE00001"); a key MjConfig does not know shows the default
	/// title.
	/// </summary>
	public void ChangeTitle(string title)
	{
		string back;
		if(!MjConfig.Instance.titleBack.TryGetValue(title, out back))
		{
			title = MjConfig.defaultTitle;
			back = MjConfig.Instance.titleBack[title];
		}
		titleWord.spriteName = title;
		titleBack.spriteName = back;
	}
}
