using UnityEngine;
using UnityEngine.UI;

public class Countdown : MonoBehaviour {

    void Awake()
    {
        //在start之前先執行。
    }

    void Start ()
    {
        // The coroutine is started by name: Last, below.
        StartCoroutine("Last");       //協同程序的起始點。

        
    }

    System.Collections.IEnumerator Last() { yield break; }

    void Update () {
        float second = Time.time;
	}
}
