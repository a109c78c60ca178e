/*
 * Spins a reel of fruit items downward and moves each item that passes one slot back to the top.
 * After Init, StartSpin scrolls at m_Speed; StopSpin stores three result names and keeps full
 * speed until the next recycle, then eases out over m_MaxSlowTime along m_SlowCurve, disables
 * itself and calls d_OnStop. The item recycled on entering slow-down and the next two take the
 * results, last name first; all other recycled items go to d_OnNewFruitShow.
 */
using UnityEngine;

public class SpinFruit : MonoBehaviour {
	public enum SpinFruitState {
		Spin,
		SlowDown,
		Regulate,
		Stop
	};
	public Transform[] m_FruitItem;
	public float m_Speed;
	public float m_Size;
	public float m_MaxSlowTime;
	public AnimationCurve m_SlowCurve;
	public int m_StopOffset;
	string[] m_RealKey;
	SpinFruitState m_State;
	Vector3 m_StartPos;
	private float m_StepOffset;
	int m_NowLastIndex;
	private float m_NowSlowTime;
	private float m_SlowDistance;

	private int m_RealItemCount;
	public System.Action<GameObject> d_OnNewFruitShow;//顯示新的水果
	public System.Action d_OnStop;//轉動完成
	public void Init () {

		m_State = SpinFruitState.Stop;
		enabled = false;
		m_StepOffset = 0;
		// Centers the column on the origin: with 5 items of size 100 the top is at y=200 and the
		// items sit at 200, 100, 0, -100, -200.
		m_StartPos = new Vector3(0,((m_FruitItem.Length-1)*0.5f)*m_Size,0);
		for(int i = 0;i < m_FruitItem.Length;i++){
			m_FruitItem[i].localPosition = m_StartPos + new Vector3(0,-m_Size*i,0);
		}
		m_NowLastIndex = m_FruitItem.Length-1;
	}

	// Update is called once per frame
	void Update () {
		if(m_State == SpinFruitState.Spin){
			float deltaMove = Time.deltaTime*m_Speed;
			ScrollItem(deltaMove);
		}else if(m_State == SpinFruitState.Regulate){
			float deltaMove = Time.deltaTime*m_Speed;
			ScrollItem(deltaMove);
		}else if(m_State == SpinFruitState.SlowDown){
			float nownow = m_SlowCurve.Evaluate(m_NowSlowTime/m_MaxSlowTime);
			m_NowSlowTime += Time.deltaTime;
			if(m_NowSlowTime > m_MaxSlowTime){
				m_NowSlowTime = m_MaxSlowTime;
				m_State = SpinFruitState.Stop;
				enabled = false;
			}
			float nownext = m_SlowCurve.Evaluate(m_NowSlowTime/m_MaxSlowTime);
			// Moves by the curve's change this frame, so the whole slow-down covers m_SlowDistance
			// times the curve's rise from 0 to 1.
			float deltaMove = (nownext-nownow)*m_SlowDistance;
			ScrollItem(deltaMove);
			if(m_State == SpinFruitState.Stop && d_OnStop != null)
				d_OnStop();
		}
	}
	void ScrollItem(float i_deltaMove){
		for(int i = 0;i < m_FruitItem.Length;i++){
			m_FruitItem[i].localPosition += new Vector3(0,-i_deltaMove,0);
		}
		m_StepOffset+=i_deltaMove;
		if(m_StepOffset > m_Size){//超過一個水果
			m_StepOffset -= m_Size;//回到原來的位子
			// The lowest item, at m_NowLastIndex, jumps to the top slot, keeping the leftover
			// offset.
			m_FruitItem[m_NowLastIndex].localPosition = m_StartPos + new Vector3(0,-m_StepOffset,0);//設定下一個
			
			if(m_State == SpinFruitState.Regulate){//判斷是否要進入SlowDown狀態
				m_State = SpinFruitState.SlowDown;
				m_RealItemCount = m_RealKey.Length;
				m_NowSlowTime = 0;
				// Distance left to stop m_StopOffset slots on: size 100, m_StopOffset 4 and
				// leftover 10 give 390.
				m_SlowDistance = m_Size*m_StopOffset - m_StepOffset;
			}

			if(m_RealItemCount > 0){
				m_RealItemCount--;
				m_FruitItem[m_NowLastIndex].GetComponent<UISprite>().spriteName = m_RealKey[m_RealItemCount];
			}else{
				if(d_OnNewFruitShow != null)
					d_OnNewFruitShow(m_FruitItem[m_NowLastIndex].gameObject);
			}

			if(m_NowLastIndex <= 0){
				m_NowLastIndex = m_FruitItem.Length -1;
			}else{
				m_NowLastIndex--;
			}
		}
	}

	public void StartSpin(){
		enabled = true;
		m_State = SpinFruitState.Spin;
	}
	public void StopSpin(string i_fruit1,string i_fruit2,string i_fruit3){
		m_RealKey = new string[3];
		m_RealKey[0] = i_fruit1;
		m_RealKey[1] = i_fruit2;
		m_RealKey[2] = i_fruit3;
		m_State = SpinFruitState.Regulate;
	}
	public bool IsStop(){
		return m_State == SpinFruitState.Stop;
	}
}
