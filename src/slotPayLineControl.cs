/*
 * Controls one pay line. Its number sprite is named "on" or "off" plus the object name, and a
 * child GRLineRenderer is shown, hidden or cleared. drawPayLine stops any running animation and
 * starts drawLine, which grows the line left to right through points at lineSpeed units per
 * second.
 */
using UnityEngine;
using System.Collections;

public class slotPayLineControl : MonoBehaviour {
    public Vector3[] points;
    public GRLineRenderer grLine;

    UISprite numSprite;
    float lineSpeed = 2.5f;

    void Awake() {
        numSprite = gameObject.GetComponent<UISprite>();
        grLine = gameObject.GetComponentInChildren<GRLineRenderer>();
        if(numSprite != null)
            numSprite.spriteName = "off" + gameObject.name;
        if(grLine != null)
            grLine.transform.position = Vector3.zero;
    }

    public void setMat(Material mat) {
        if (grLine == null) { Debug.LogError("grLine is null"); return; }
        grLine.lineMaterial = mat;
    }

    public void on() {
        if (grLine == null) { Debug.LogError("grLine is null"); return; }
        if(numSprite != null)
            numSprite.spriteName = "on" + gameObject.name;
        grLine.gameObject.SetActive(true);
    }

    public void off() {
        if (grLine == null) { Debug.LogError("grLine is null"); return; }
        if (numSprite != null)
            numSprite.spriteName = "off" + gameObject.name;
        grLine.gameObject.SetActive(false);
    }

    public void reset() {
        if (grLine == null) { Debug.LogError("grLine is null"); return; }
        if (numSprite != null)
            numSprite.spriteName = "off" + gameObject.name;
        StopAllCoroutines();
        // Clearing the points stops the animation and empties the line but leaves the renderer
        // active.
        grLine.m_Points = new Vector3[0];
    }
    

    public void drawPayLine() {
        if (grLine == null) { Debug.LogError("grLine is null"); return; }
        // A call mid-animation stops the running draw and starts again.
        StopAllCoroutines();
        StartCoroutine(drawLine());
    }

    IEnumerator drawLine() {
        // points must be non-empty, with x strictly increasing.
        grLine.m_Points = new Vector3[points.Length];
        grLine.m_Points[0] = points[0];
        int checkPoint = 1;
        float currentX = points[0].x;
        while (checkPoint < points.Length) {
            currentX += lineSpeed * Time.deltaTime;
            // Reaching a point fixes it exactly, with z set to 0, and moves on to the next
            // segment. The last point ends the loop without waiting another frame.
            if(currentX >= points[checkPoint].x) {
                grLine.m_Points[checkPoint] = new Vector3(points[checkPoint].x, points[checkPoint].y);
                checkPoint++;
                if (checkPoint >= points.Length) break;
            }
            float x = currentX;
            // Every point from the current target to the end sits at the tip, so the unreached
            // part collapses onto it. For (0,0) to (2,1) after 0.4 s, x is 1, the fraction is 0.5
            // and the tip is (1,0.5).
            float delta = (currentX - points[checkPoint - 1].x)/(points[checkPoint].x - points[checkPoint-1].x);
            float y = Mathf.Lerp(points[checkPoint - 1].y, points[checkPoint].y, delta);
            float z = Mathf.Lerp(points[checkPoint - 1].z, points[checkPoint].z, delta);
            Vector3 vec = new Vector3(x, y, z);
            for (int i = points.Length-1; i >= checkPoint; i--) {
                grLine.m_Points[i] = vec;
            }
            yield return null;
        }
    }
}
