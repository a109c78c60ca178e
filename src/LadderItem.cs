/*
 * Fills one leaderboard row with rank, head texture, level, name and earnings, then shows it;
 * CloseUI hides it. A null head texture leaves the previous one in place.
 */
using UnityEngine;

public class LadderItem : MonoBehaviour {
    public SpriteNumber m_Rank;
    public UITexture m_Head;
    public UILabel m_Level;
    public UILabel m_PlayerName;
    public SpriteNumber m_EarnValue;
    public void SetItem(uint i_rank, Texture i_head, int i_level, string i_name, ulong i_earn)
    {
        gameObject.SetActive(true);
        m_Rank.SetNumber(i_rank);
        SetHeadTexture(i_head);
        // Level 12 reads "Lv. 12".
        m_Level.text = "Lv. " + i_level.ToString();
        m_PlayerName.text = i_name;
        m_EarnValue.SetNumber(i_earn);
    }
    private void SetHeadTexture(Texture i_head)
    {
        if (i_head == null)
        {
            return;
        }
        else
        {
            m_Head.mainTexture = i_head;
        }
    }
    public void CloseUI()
    {
        gameObject.SetActive(false);
    }
}
