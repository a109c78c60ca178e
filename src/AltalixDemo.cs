/*
 * Runs a demo slot machine from one button. Start gives every reel its show and stop callbacks and
 * binds the button. A click in Stop moves to Spin and starts all reels. A click in Spin moves to
 * Slow and gives each reel three random names from m_FruitList to stop on. Clicks in Slow do
 * nothing, and the state returns to Stop when the last reel reports stopped.
 */
using UnityEngine;

public class AltalixDemo : MonoBehaviour {
	public string[] m_FruitList;
	public SlotGameState m_GameState;
	public GameObject m_SpinButton;
	public SpinFruit[] m_SpinFruit;
	// Use this for initialization
	void Start () {
		for(int i=0;i<m_SpinFruit.Length;i++)
		{
			m_SpinFruit[i].Init();
			m_SpinFruit[i].d_OnNewFruitShow = OnFruitShow;
			m_SpinFruit[i].d_OnStop = OnFruitStop;
		}
		UIEventListener.Get(m_SpinButton).onClick = OnSpinClick;
	}

	private void OnSpinClick(GameObject i_go)
	{
		if(m_GameState == SlotGameState.Stop)
		{
			m_GameState = SlotGameState.Spin;
			for(int i=0;i<m_SpinFruit.Length;i++)
			{
				m_SpinFruit[i].StartSpin();
			}
		}
		else if(m_GameState == SlotGameState.Spin)
		{
			m_GameState = SlotGameState.Slow;
			for(int i=0;i<m_SpinFruit.Length;i++)
			{
				string l_fruit1 = m_FruitList[Random.Range(0,m_FruitList.Length)];
				string l_fruit2 = m_FruitList[Random.Range(0,m_FruitList.Length)];
				string l_fruit3 = m_FruitList[Random.Range(0,m_FruitList.Length)];
				m_SpinFruit[i].StopSpin(l_fruit1,l_fruit2,l_fruit3);
			}
		}
	}

	private void OnFruitStop()
	{
		for(int i=0;i<m_SpinFruit.Length;i++)
		{
			if(!m_SpinFruit[i].IsStop())
			{
				return;
			}
		}
		m_GameState = SlotGameState.Stop;
	}

	private void OnFruitShow(GameObject i_go)
	{
		string l_spriteName = m_FruitList[Random.Range(0,m_FruitList.Length)];
		i_go.GetComponent<UISprite>().spriteName = l_spriteName;
	}
}
