/*
 * Slides the tableBar object half a unit left or right for each click of its two arrow buttons,
 * within fixed world-x limits.
 */
using UnityEngine;

public class ChangeTextRL : MonoBehaviour {


    public GameObject rbutton, lbutton;
    public GameObject tableBar;           //桌面顯示目前可下注的註單

	// Use this for initialization
	void Awake () {
        UIEventListener.Get(rbutton).onClick = Move;
        UIEventListener.Get(lbutton).onClick = Move;
	}

    void Move(GameObject button)
    {
        if (button == rbutton)
        {
            // The limit is checked before the move, not after. With no rotation, x = -1.90 passes
            // the test and steps to -2.40, and only then do further right clicks stop.
            if (tableBar.transform.position.x > -2.10f)
            {
                Debug.Log("tableBar_Position=" + tableBar.transform.position);
                tableBar.transform.Translate(-0.5F, 0, 0);
            }
        }

        if (button == lbutton)
        {
            if (tableBar.transform.position.x < -1.40f)
            {

                Debug.Log("tableBar_Position=" + tableBar.transform.position);
                tableBar.transform.Translate(0.5F, 0, 0);
            }
        }
    }

    void Start () {
		
	}
    void Update()
    {
    }
}
