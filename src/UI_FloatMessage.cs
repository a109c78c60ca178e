/*
 * Fades a message out over m_MaxTime seconds and then hides it. OpenUI sets the text and restarts
 * the countdown. Update lowers m_NowTime each frame and maps the remaining fraction through
 * m_Curve to the panel alpha.
 */
using UnityEngine;

public class UI_FloatMessage : MonoBehaviour {
    public UIPanel m_Panel;
    public UILabel m_Message;
    public AnimationCurve m_Curve;
    public float m_MaxTime;
    public float m_NowTime;

    void Update() {
        m_NowTime -= Time.deltaTime;
        if (m_NowTime < 0) {
            gameObject.SetActive(false);
        } else {
            // With m_MaxTime 2 and 0.5 s elapsed, the curve is read at 0.75.
            m_Panel.alpha = m_Curve.Evaluate(m_NowTime / m_MaxTime);
        }
    }
    public void OpenUI(string i_message) {
        m_Message.text = i_message;
        m_NowTime = m_MaxTime;
        gameObject.SetActive(true);
    }
}
