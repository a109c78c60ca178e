using UnityEngine;

/// <summary>
/// Marks the lobby as left while this object is active and entered again when it is disabled.
/// </summary>
public class MjCheckLobby : MonoBehaviour
{
  #region MonoBehaviour
  void OnEnable()
  {
    MjHUD.inLobby(false);
  }
  void OnDisable()
  {
    MjHUD.inLobby(true);
  }
  #endregion MonoBehaviour
}
