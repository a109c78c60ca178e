using UnityEngine;

/// <summary>
/// A button that opens its panel. One panel is open at a time: opening one closes the one open,
/// and Open(null) only closes it.
/// </summary>
public class OpenPanelButton : MonoBehaviour
{
	public GameObject panel;
	private static GameObject opened;

	void OnClick()
	{
		Open(panel);
	}

	public static void Open(GameObject panel)
	{
		if(opened != null && opened != panel) opened.SetActive(false);
		opened = panel;
		if(panel != null) panel.SetActive(true);
	}
}
