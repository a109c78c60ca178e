/*
 * Holds three ad flags; its OnPress handler does nothing.
 */
using UnityEngine;

public class ButtonADS : MonoBehaviour {
	public bool showCh;
	public bool showMob;
	public bool showApp;

	public void OnPress () {
	}
}
