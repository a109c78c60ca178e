using UnityEngine;

/// <summary>
/// The busy panel shown while the game waits for the server. Place it in the scene with its panel
/// wired, or let the first Show create one (a "loading" label, kept across scene loads).
/// </summary>
public class Loading : MonoBehaviour
{
	public static Loading instance;
	public GameObject panel;

	void Awake()
	{
		instance = this;
	}

	public static void Show()
	{
		if(instance == null) Create();
		instance.panel.SetActive(true);
	}

	/// <summary>
	/// Hides the panel; nothing happens when it was never shown.
	/// </summary>
	public static void Hide()
	{
		if(instance != null) instance.panel.SetActive(false);
	}

	static void Create()
	{
		GameObject go = new GameObject("Loading");
		DontDestroyOnLoad(go);
		Loading loading = go.AddComponent<Loading>();
		GameObject panelGo = new GameObject("panel");
		panelGo.transform.parent = go.transform;
		panelGo.AddComponent<UILabel>().text = TextLocalization.Language.text("loading");
		loading.panel = panelGo;
		instance = loading;
	}
}
