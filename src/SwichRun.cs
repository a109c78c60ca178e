/*
 * Finds three objects by name in Start, draws a random number from 1 to 3, sets the matching flag,
 * and FixedUpdate then moves each flagged object along its own x axis. A second draw from 1 or 2
 * repeats until it differs from the first and is only logged. With a first draw of 3, the second
 * loop ends on its first pass.
 */
using UnityEngine;
using System.Collections;

public class SwichRun : MonoBehaviour
{
	public GameObject p1;
	public GameObject p2;
	public GameObject p3;

	public bool plbool;
	public bool p2bool;
	public bool p3bool;
	public ArrayList arr = new ArrayList ();

	public SwichRun ()
	{

	}

	// Use this for initialization
	void Start ()
	{

		// GameObject.Find returns null for a name with no active object, and FixedUpdate would
		// then fail on the flagged one.
		p1 = GameObject.Find ("PlayOne");
		p2 = GameObject.Find ("PlayTwo");
		p3 = GameObject.Find ("PlayThree");
		RunNow ();

	}

	private void RunNow ()
	{
		// Random.Range with ints leaves out the upper bound, so num is 1, 2 or 3.
		int num = Random.Range (1, 4);
		
		switch (num) {
		case 1:
			Debug.Log ("1");
			break;
		case 2:
			Debug.Log ("2");
			break;
		case 3:
			Debug.Log ("3");
			break;
		default:
			Debug.Log ("no number");
			break;
		}
		
		Debug.Log ("這是No1 隨機號碼" + num);
		
		// Only one flag is set per Start, so only one of the three objects moves.
		switch (num) {
		case 1:
			plbool = true;
			Debug.Log ("衝啊第一名");
			break;
		case 2:
			p2bool = true;
			Debug.Log ("第二名");
			break;
		case 3:
			p3bool = true;
			Debug.Log ("NULL");
			break;
		default:
			Debug.Log ("default");
			break;
		}
		

		
		
		// Draws 1 or 2 until g differs from num.
		while (true) {
		int g = Random.Range (1, 3);
			
			if (g != num) {
				Debug.Log ("這是No2不重複號碼" + g);
				
				break;
			} else {
				Debug.Log ("這是No2隨機號碼" + g);
			}
		}
		
		
	}

	IEnumerator Example ()
	{
		print (Time.time);
		yield return new WaitForSeconds (5);
		print (Time.time);
	}
	// Update is called once per frame
	void FixedUpdate ()
	{
		// Inside FixedUpdate, Time.deltaTime returns the fixed step, so the flagged object moves 5
		// units per second of game time.
		if (plbool) {
			p1.transform.Translate (5 * Time.deltaTime, 0, 0);
		}
		if (p2bool) {
			p2.transform.Translate (5 * Time.deltaTime, 0, 0);
		}
		if (p3bool) {
			p3.transform.Translate (5 * Time.deltaTime, 0, 0);
		}
	}
}
