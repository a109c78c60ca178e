/*
 * Holds six account-related button references on top of the inherited float-menu behaviour; it
 * wires none of them itself.
 */
using UnityEngine;

public class UI_AccInfo : UI_FloatMenu {
    public GameObject m_RenameButton;
	public GameObject m_StoneButton;
    public GameObject m_GpBindButton;
	public GameObject m_FbBindButton;
	public GameObject m_ShowAccButton;
    public GameObject m_LogoutButton;
}
