/*
 * Finds the testclick object under UI Root_Choose_Level in Awake and logs each click on it.
 */
using UnityEngine;

public class testcollider : MonoBehaviour {

    public GameObject onclick;

    void Awake()
    {
        onclick = GameObject.Find("UI Root_Choose_Level/testclick");
        UIEventListener.Get(onclick).onClick = Click;
    }

    private void Click(GameObject button)
    {
        Debug.Log("button.name" + button);
    }
}
