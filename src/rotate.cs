using UnityEngine;

public class rotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Turns 30 degrees a second about the y axis, whatever the frame rate.
        transform.Rotate(0, 30 * Time.deltaTime, 0);
	}
}
