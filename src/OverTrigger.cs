/*
 * Trigger near the course end that reacts to marker colliders carried by the horses. The no_01
 * marker on horseNo1 plays the winner call and switches to the final camera, once per race through
 * jug520. The no_02 marker shows the second flash. The lastnum marker on horseNo8 starts the
 * slow-motion replay and the countdown to the results.
 */
using UnityEngine;

public class OverTrigger : MonoBehaviour {

    public static OverTrigger instance;

    // Use this for initialization
    void Awake () {

        instance = this;

    }

    //碰撞觸發相機
    void OnTriggerEnter(Collider other)
    {
        // Any other collider entering, including no_02 or lastnum, turns the first flash effect
        // off.
        if (other.name == "no_01" && PlayerNumClass.instance.jug520)
        {
            PlayerNumClass.instance.talkSpeed_09_Win();
            PlayerNumClass.instance.jug520 = false;

            Debug.Log("no1 觸發~~~~~~~");
            PlayerNumClass.instance.cameraFlashFx01.SetActive(true);
            //最後像機位置
            PlayerNumClass.instance.CameraFinal.SetActive(true);
            PlayerNumClass.instance._GameCamera.SetActive(false);
        }
        else
        {
            PlayerNumClass.instance.cameraFlashFx01.SetActive(false);
        }

        if (other.name == "no_02")
        {
            PlayerNumClass.instance.cameraFlashFx02.SetActive(true);
        }
        else
        {
            PlayerNumClass.instance.cameraFlashFx02.SetActive(false);
        }

        if (other.name == "lastnum")
        {
            PlayerNumClass.instance.StopPlayback();     //停止畫面的循環
            PlayerNumClass.instance.talkSpeed_03_Speed();
            closeplayFX.instance.closeActiveFX();
            PlayerNumClass.instance.recrec.SetActive(true);
            PlayerNumClass.instance.recAnim.SetActive(true);

            // The countdown runs in real seconds next to the replay. It calls PlayOver about four
            // seconds later, however far the replay has got.
            PlayerNumClass.instance.StartCoroutine("timeOverToPlayOver");
            PlayerNumClass.instance.StartPlayback();            //開始回放

        }
    }
    
}
