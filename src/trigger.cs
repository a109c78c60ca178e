/*
 * Start restores Time.timeScale to 1. Only OnTriggerEnter acts, logging each 3D trigger entry; the
 * other callbacks are empty.
 */
using UnityEngine;

public class trigger : MonoBehaviour {

    public GameObject potlight;
    // Use this for initialization
    void Start()
    {
        Time.timeScale = 1f;
    }

    public void OnTransformChildrenChanged()
    {
    }

    public void OnTriggerStay(Collider other)
    {

    }
    public void OnTriggerExit(Collider other)
    {

    }

    public void OnTriggerEnter2D(Collider2D collision)
    {

    }

    public void OnTriggerEnter(Collider other)
    {
        Debug.Log("OnTriggerEnter");
    }


}
