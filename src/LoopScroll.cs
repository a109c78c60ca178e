/*
 * Recycles a fixed set of items into a list that scrolls without end. The panel's clip-move event
 * calls OnMove, and each time the vertical clip offset crosses another item size, OnMove moves the
 * end item to the other end and reports its new data index through onRepositionItem. ResetItem
 * lays the items out again and zeroes panel position and scroll motion.
 */
using UnityEngine;

public class LoopScroll : MonoBehaviour {
    public Transform[] m_ItemList;
    public float m_itemSize;
    public UIPanel m_Panel;

    private int m_NowStep = 0;
    private int m_NowHeadIndex = 0;

    public int m_HeadDataIndex;

    public System.Action<GameObject, int, int> onRepositionItem;
	// Use this for initialization
	void Start () {
        m_Panel.onClipMove = OnMove;
	}

    void OnEnable() {
        ResetItem();
    }

    public void ResetItem() {
        m_NowStep = 0;
        m_NowHeadIndex = 0;
        for (int i = 0; i < m_ItemList.Length; i++)
        {
            // Items are stacked top to bottom and centred on zero. With 5 items of size 100, item
            // i sits at y 200, 100, 0, -100, -200 and gets data index i + m_HeadDataIndex.
            m_ItemList[i].localPosition = ((new Vector3(0, (m_ItemList.Length-1) * m_itemSize * 0.5f, 0)) - new Vector3(0, i * m_itemSize, 0));
            if (onRepositionItem != null) {
                onRepositionItem(m_ItemList[i].gameObject, i, i + m_HeadDataIndex);
            }
        }
        m_Panel.clipOffset = Vector2.zero;
        m_Panel.transform.localPosition = Vector3.zero;
        UIScrollView l_scrollview = m_Panel.GetComponent<UIScrollView>();
        l_scrollview.currentMomentum = Vector3.zero;
        l_scrollview.DisableSpring();
        
    }

    void OnMove(UIPanel panel) {
        float l_offset = panel.clipOffset.y;
        // At step 0 with 5 items of size 100, an offset past 100 moves the bottom item to y 300,
        // above the top one. It gets data index m_HeadDataIndex - 1 and becomes the new head. Each
        // call moves at most one item.
        if (l_offset > (m_NowStep + 1) * m_itemSize) //if(绝对是往下捲)
        {
            m_NowStep++;
            m_ItemList[GetTailIndex()].localPosition = new Vector3(0, m_NowStep * m_itemSize + (m_ItemList.Length-1) * m_itemSize * 0.5f, 0);
            if (onRepositionItem != null) {
                onRepositionItem(m_ItemList[GetTailIndex()].gameObject, GetTailIndex(), -m_NowStep + m_HeadDataIndex);
            }
            if (m_NowHeadIndex == 0)
            {
                m_NowHeadIndex = m_ItemList.Length -1;
            }
            else
            {
                m_NowHeadIndex--;
            }
        }
        else if (l_offset < m_NowStep * m_itemSize) //if(绝對是往上映)
        {
            m_NowStep--;
            m_ItemList[m_NowHeadIndex].localPosition = new Vector3(0, m_NowStep * m_itemSize - (m_ItemList.Length-1) * m_itemSize * 0.5f, 0);
            if(onRepositionItem != null){
                onRepositionItem(m_ItemList[m_NowHeadIndex].gameObject, m_NowHeadIndex, m_ItemList.Length - 1 -m_NowStep + m_HeadDataIndex);
            }
            if (m_NowHeadIndex == m_ItemList.Length-1 ) 
            {
                m_NowHeadIndex = 0;
            }
            else
            {
                m_NowHeadIndex++;
            }
        }
    }

    int GetTailIndex() {
        if (m_NowHeadIndex == 0)
        {
            return m_ItemList.Length-1;
        }
        else {
            return m_NowHeadIndex - 1;
        }
    }
}
