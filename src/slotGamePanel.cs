/*
 * Offers two editor context-menu commands. One turns on and animates the first pay line, which
 * needs payLines to be non-empty; the other turns every pay line off.
 */
using UnityEngine;

public class slotGamePanel : MonoBehaviour {
    public slotPayLineControl[] payLines;

    [ContextMenu("drawPayLine")]
    void dp() {
        payLines[0].on();
        payLines[0].drawPayLine();
    }

    [ContextMenu("offPayLine")]
    void offpay() {
        for (int i = 0; i < payLines.Length; i++) {
            payLines[i].off();
        }
    }

    // Use this for initialization
    void Start () {
	
	}
	

}
