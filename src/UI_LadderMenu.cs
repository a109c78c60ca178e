/*
 * Holds two LoopScroll lists of ladder items and a separate self item; its behaviour is inherited
 * from the float-menu base.
 */
using UnityEngine;

public class UI_LadderMenu : UI_FloatMenu {
    public LoopScroll m_HighestLoopScroll;
    public LadderItem[] m_HighestItem;

    public LoopScroll m_TotalLoopScroll;
    public LadderItem[] m_TotalItem;

    public LadderItem m_SelfItem;
}
