/*
 * Moves the object in one along its own x axis each frame, from Start on: 0.5 units per frame
 * while its world x is below 250, speed times 5 per frame from 250 up to 500, and a zero move from
 * 500 on.
 */
using UnityEngine;

public class Gameplay2 : MonoBehaviour
{
	public GameObject one;
	public float speed = 1f;
	// Use this for initialization

	void Awake ()
	{
	}

	void Start ()
	{
		Gameplaystar ();
	}

	// Update is called once per frame
	void Update ()
	{
		Gameplaystar ();
	}


	private void Gameplaystar ()
	{
		if (one.transform.position.x < 500f) {
			if (one.transform.position.x < 250) {
				one.transform.Translate (0.5f, 0, 0);
			} else {
				one.transform.Translate (speed * 5f, 0, 0);
			}
		} else {
			one.transform.Translate (0, 0, 0);
		}
	}



}
