/*
 * goBacklobby returns to the lobby. It toggles the five assigned objects, stops State.instance's
 * coroutines, clears OnClickBetButton's four scene flags and four bet flags, and calls checkLock
 * and clearScore. It then shows PxSave.instance.coin in the coin label, so every singleton it
 * touches must exist.
 */
using UnityEngine;

public class backlobby : MonoBehaviour {
    public GameObject openOBJ, closeOBJ, buttonCloseOBJ, gamePlaySceneOBJ, gamePlaySceneUIOBJ;

	// Use this for initialization
	void Start () {
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    public void goBacklobby() {

        openOBJ.SetActive(true);//開啟回大廳物件
        closeOBJ.SetActive(false);//關閉切換大廳其他物件
        buttonCloseOBJ.gameObject.SetActive(false);//關閉可按按鈕物件組
        gamePlaySceneOBJ.SetActive(false);//關閉賽馬線性的場景 預備晚點跳轉遊戲場景
        gamePlaySceneUIOBJ.SetActive(false);//關閉賽馬場景UI物件

        State.instance.StopAllCoroutines();
        OnClickBetButton.instance.betScene01 = false;
        OnClickBetButton.instance.betScene02 = false;
        OnClickBetButton.instance.betScene03 = false;
        OnClickBetButton.instance.betScene04 = false;

        OnClickBetButton.instance.bet5 = false;
        OnClickBetButton.instance.bet100_02 = false;
        OnClickBetButton.instance.bet1000_03 = false;
        OnClickBetButton.instance.bet2000_04 = false;

        // The bet flags are all false by the time checkLock runs.
        SetAiviteScene.instance.checkLock();
        NewBet.instance.clearScore();//清除場景購買分電池上方數字


        Acc_PlayInfo.instance.coinvalue.text = PxSave.instance.coin.ToString();
    }
}
