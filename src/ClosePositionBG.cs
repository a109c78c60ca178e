/*
 * Only on release, and only while bg sits at local position (-320, -40, 0), this calls
 * HelpFile.instance.closeCollider(true).
 */
using UnityEngine;
 
public class ClosePositionBG : MonoBehaviour {

    public GameObject bg;

    void OnPress(bool pressed)
    {
        Debug.Log("上面的有");
        if (pressed)
        {
            return;
        }
        if (bg.transform.localPosition == new Vector3(-320, -40, 0))
        {
            HelpFile.instance.closeCollider(true);
        }
        Debug.Log("有有有有有有有有有有有有有");
    }
    
}
