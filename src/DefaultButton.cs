/*
 * Fakes a press and release on this object each time it is enabled.
 */
using UnityEngine;

public class DefaultButton : MBehaviour {
	void OnEnable () {
		gameObject.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
		gameObject.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
	}
}
