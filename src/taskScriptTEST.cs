/*
 * A click on testTASk logs a message, builds a JSON object with nnn set to 1 and passes it to
 * GameServer.reportBattle. The result goes to OnBattleReport, which ignores it.
 */
using ZallaDexLogin;
using SimpleJSON;
using UnityEngine;



public class taskScriptTEST : MonoBehaviour {

    public GameObject testTASk;

    // Use this for initialization
    void Awake () {
        UIEventListener.Get(testTASk).onClick = tsettest;
    }

    private void tsettest(GameObject button)
    {
        Debug.Log("ok 按到了");

        JSONClass message = new JSONClass();
        message["nnn"].AsInt = 1;
        GameServer.reportBattle(message, OnBattleReport);
    }

    private void OnBattleReport(string error, JSONClass message)
    {
       
    }
}
