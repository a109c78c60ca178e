/*
 * Holds an index label and a row of dot sprites, with no behaviour of its own.
 */
using UnityEngine;

public class PayLineRuleItem : MonoBehaviour {
    public UILabel m_Index;
    public UISprite[] m_dot;
}
