/*
 * Holds two arrays of shop items, one for stones and one for coins.
 */
using UnityEngine;

public class UI_ShopMenu : UI_FloatMenu {

    public ShopItem[] m_BuyStoneItem;
    public ShopItem[] m_BuyCoinItem;
}
