/*
 * Holds the LoopScroll lists of daily and trophy mission items on top of the float-menu base.
 */
using UnityEngine;

public class UI_MissionMenu : UI_FloatMenu {
    public LoopScroll m_DailyLoopScroll;
    public MissionItem[] m_DailyItem;

    public LoopScroll m_TrophyLoopScroll;
    public MissionItem[] m_TrophyItem;

}
