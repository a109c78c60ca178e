/*
 * Adds only a check button reference to the inherited float-menu behaviour.
 */
using UnityEngine;

public class UI_LogoutAcc : UI_FloatMenu {

    public GameObject m_CheckButton;

}
