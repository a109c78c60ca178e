using UnityEngine;

/// <summary>
/// The match's controller: keeps the atlases of each language for LocalizedSprite, and opens the
/// game table when a match starts (the lobby sets GameMode and MainHall before).
/// </summary>
public class MjGameControl : MonoBehaviour
{
	public static MjGameControl instance;
	public static GameMode GameMode;
	/// <summary>Interface and tile atlases by language: 0 zh-tw, 1 en, 2 jp.</summary>
	public UIAtlas[] UIAtlases;
	public UIAtlas[] MJAtlases;
	public GameObject table;

	void Awake()
	{
		instance = this;
	}

	public void StartGame()
	{
		Debug.Log("Match starts: " + GameMode + ", stage " + MainHall.extraStage + ", difficulty " + MainHall.eStageDiff);
		table.SetActive(true);
	}
}
