using UnityEngine;

/// <summary>
/// Base of the game's scripts: shortcuts that act on the script's own object.
/// </summary>
public class MBehaviour : MonoBehaviour
{
	/// <summary>
	/// Shows or hides the whole object this script sits on, e.g. PxHUD.instance.SetActive(false).
	/// </summary>
	public void SetActive(bool active)
	{
		gameObject.SetActive(active);
	}
}
