/*
 * stop is true while this object's renderer is visible to some camera.
 */
using UnityEngine;

public class DoorStopper : MonoBehaviour {
	public bool stop = false;
	
	void OnBecameInvisible () {
		stop = false;
	}
	void OnBecameVisible () {
		stop = true;
	}
}
