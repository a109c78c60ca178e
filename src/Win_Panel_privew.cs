/*
 * Keeps a rolling history of NewBet.instance.oddsMoneySum in win_panel_sum, through the static
 * instance set in Awake. Each winscorefuncion call appends the current value and logs the whole
 * list, then drops the oldest entry.
 */
using System.Collections;
using UnityEngine;


/// <summary>
/// 勝利背景物件配置
/// </summary>
public class Win_Panel_privew : MonoBehaviour
{
    public UILabel[] win_scorelabel;
   
    //這是數量

    public ArrayList win_number;
    //這是數字

    public ArrayList win_panel_sum;
    //本次數量符合

    public static Win_Panel_privew instance;
    // Use this for initialization
    void Awake()
    {
        instance = this;
        win_number = new ArrayList();
        win_panel_sum = new ArrayList();
    }


    void Start () {
    

	}
	
	// Update is called once per frame
	void Update () {
		
	}



    //勝利函數
    public void winscorefuncion()
    {
        win_panel_sum.Add(NewBet.instance.oddsMoneySum);

        for (int i = 0; i < win_panel_sum.Count; i++)
        {

            Debug.Log("SSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSS" + win_panel_sum[i]);
        }
        // After a fourth value is added the count is 4, so index 0 is removed and three remain.
        if ( win_panel_sum.Count > 3)
        {
            win_panel_sum.RemoveAt(0);


        }
    }
}
