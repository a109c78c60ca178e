/*
 * Starts recording on all eight horse slots when the collider named no_01, carried by horseNo1,
 * enters this trigger. Clearing jug470 blocks repeats until starrunfun re-arms it.
 */
using UnityEngine;

public class RecTrigger : MonoBehaviour {

    void OnTriggerEnter(Collider other)
    {
        if (other.name == "no_01" && PlayerNumClass.instance.jug470)
        {
            PlayerNumClass.instance.horseNo1.StartRecording(0);
            PlayerNumClass.instance.horseNo2.StartRecording(0);
            PlayerNumClass.instance.horseNo3.StartRecording(0);
            PlayerNumClass.instance.horseNo4.StartRecording(0);
            PlayerNumClass.instance.horseNo5.StartRecording(0);
            PlayerNumClass.instance.horseNo6.StartRecording(0);
            PlayerNumClass.instance.horseNo7.StartRecording(0);
            PlayerNumClass.instance.horseNo8.StartRecording(0);

            PlayerNumClass.instance.jug470 = false;

            Debug.Log("錄影觸發");
        }
    }
}
