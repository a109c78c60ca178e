/*
 * Shows a number as a row of digit sprites, optionally with separator dots, and then re-lays out
 * its table or grid. The integer overloads convert the value to decimal text and hand it to the
 * string overload.
 */
using UnityEngine;

public class SpriteNumber : MonoBehaviour {
    public string m_HeadText;
    public UISprite[] m_Number;
    public GameObject[] m_Dot;
    public UITable m_Table;
    public UIGrid m_Grid;

    public void SetNumber(int i_num) {
        SetNumber(i_num.ToString());
    }
    public void SetNumber(uint i_num)
    {
        SetNumber(i_num.ToString());
    }
    public void SetNumber(ulong i_num) {
        SetNumber(i_num.ToString());
    }
    /// <summary>
    /// Digits fill the slots from the right. With "123" and five slots, slot 0 gets m_HeadText+"3",
    /// slot 2 gets m_HeadText+"1", and slots 3 and 4 hide. Leading characters beyond the slot count
    /// are dropped, and a minus sign takes a slot of its own.
    /// </summary>
    public void SetNumber(string i_numText) {
        for (int i = 0; i < m_Number.Length; i++) {
            if (i_numText.Length > i) {
                m_Number[i].gameObject.SetActive(true);
                m_Number[i].spriteName = m_HeadText + i_numText[i_numText.Length - 1 - i];
            } else {
                m_Number[i].gameObject.SetActive(false);
            }
        }

        // One separator per full group of three after the first digit, a minus sign not counted:
        // "999" and "-999" give 0, "1000" gives 1, "1234567" gives 2.
        int dotCount = (i_numText.TrimStart('-').Length - 1) / 3;

        for (int i = 0; i < m_Dot.Length; i++) {
            m_Dot[i].SetActive(i < dotCount);
        }
		// Repositioning runs after digits and dots are toggled, so the layout is computed with the
		// new set of active children.
		if (m_Table != null) {
			m_Table.Reposition ();
		}
		if (m_Grid != null) {
			m_Grid.Reposition ();
		}
    }
}
