using UnityEngine;

/// <summary>
/// The notice line over the screen: one text at a time, shown for showTime seconds, then faded out
/// over fadeTime and hidden. Place it in the scene with its label on a child object, or let the
/// first Notice create one (kept across scene loads until Release).
/// </summary>
public class TextEffect : MonoBehaviour
{
	public static TextEffect instance;
	public UILabel label;
	public float showTime = 2.5f;
	public float fadeTime = 0.5f;
	private float timer;

	void Awake()
	{
		instance = this;
		// Nothing to show until the first notice.
		if(label != null) label.gameObject.SetActive(false);
	}

	/// <summary>
	/// Shows the text at once; a notice still on screen is replaced.
	/// </summary>
	public static void Notice(string text)
	{
		if(instance == null) Create();
		instance.Show(text);
	}

	/// <summary>
	/// Removes the notice object, before the game restarts or leaves the scene.
	/// </summary>
	public static void Release()
	{
		if(instance != null) Destroy(instance.gameObject);
		instance = null;
	}

	void Show(string text)
	{
		label.text = text;
		label.alpha = 1f;
		label.gameObject.SetActive(true);
		timer = showTime + fadeTime;
	}

	void Update()
	{
		if(timer <= 0f) return;
		// Unscaled, so a notice lasts as long at any game speed.
		timer -= Time.unscaledDeltaTime;
		if(timer <= 0f) label.gameObject.SetActive(false);
		else if(timer < fadeTime) label.alpha = timer / fadeTime;
	}

	static void Create()
	{
		GameObject go = new GameObject("TextEffect");
		DontDestroyOnLoad(go);
		TextEffect effect = go.AddComponent<TextEffect>();
		GameObject labelGo = new GameObject("label");
		labelGo.transform.parent = go.transform;
		effect.label = labelGo.AddComponent<UILabel>();
		instance = effect;
	}
}
