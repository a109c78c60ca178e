/*
 * Room panel that opens through the base and shows a topic sprite for the machine.
 */
using UnityEngine;

public class UI_GameRoom : UI_FloatMenu {
    public UISprite m_Topic;
    public GameRoomItem[] m_Item;
    public void OpenUI(int i_machine) {
        base.OpenUI();

        SetTopic(i_machine);
    }
    public void SetTopic(int i_machine) {
        // Machine indices are shifted by one, so machine 0 uses Alto_Topic_1.
        m_Topic.spriteName = "Alto_Topic_" + (i_machine + 1).ToString();
    }
}
