/*
 * Marks the HUD as out of the lobby while this object is enabled.
 */
using UnityEngine;

public class MjCheckLobby : MonoBehaviour
{
  #region MonoBehaviour
  void OnEnable()
  {
    PxHUD.inLobby(false);
  }
  void OnDisable()
  {
    PxHUD.inLobby(true);
  }
  #endregion MonoBehaviour
}
