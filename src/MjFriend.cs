using UnityEngine;

/// <summary>
/// Friends' pictures: the portrait shown for a friend without a picture of their own. The scene's
/// MjFriend supplies it; without one a plain texture stands in.
/// </summary>
public class MjFriend : MonoBehaviour
{
	public Texture2D defaultPortrait;
	private static Texture2D portrait;

	public static Texture2D DefaultPortrait
	{
		get
		{
			if(portrait == null)
			{
				portrait = new Texture2D(64, 64);
				portrait.name = "DefaultPortrait";
			}
			return portrait;
		}
	}

	void Awake()
	{
		if(defaultPortrait != null) portrait = defaultPortrait;
	}
}
