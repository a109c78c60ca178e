using UnityEngine;
using UnityEngine.UI;

public class Countdown : MonoBehaviour {

    void Awake()
    {
        //在start之前先執行。
    }

    void Start ()
    {
        // The coroutine is started by name. A method called Last must exist on this component.
        StartCoroutine("Last");       //協同程序的起始點。

        
    }

    void Update () {
        float second = Time.time;
	}
}
