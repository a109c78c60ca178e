/*
 * Counts 3, 2, 1, 0 one second apart on two digit sprites, starting from Start, and calls the
 * empty test method at 0 without a further wait.
 */
using UnityEngine;
using System.Collections;

public class SurvivalTimer : MonoBehaviour
{
	
	public float countdowntimetext = 30;

	public float time;
	private ChooseLevel chooselevel;

	void Awake ()
	{
		chooselevel = GetComponent<ChooseLevel> ();
	}
	// Use this for initialization
	void Start ()
	{

		// Started by name, so renaming Example breaks this only at run time.
		StartCoroutine ("Example");

	}

	public UISprite secondTens;
	public UISprite secondDigis;

	void Update ()
	{

	
		
	}


	private IEnumerator Example ()
	{
		
		int sec = 3;
		
		while (sec > -1) {		
			
			int secTens = sec / 10;
			// With a start of 3 the tens digit is always 0, so the tens sprite shows Auto_0 and
			// keeps whatever enabled state it had.
			if (secTens > 0) {
				secondTens.spriteName = "Auto_" + secTens;
				secondTens.enabled = true;
			} else {
				secondTens.spriteName = "Auto_0";
				
			}
			
			int secOnes = sec % 10;
			secondDigis.spriteName = "Auto_" + secOnes;
			
			
			if (sec == 0) {
				test ();
				break;
			}
			
			yield return new WaitForSeconds (1);
			
			sec--;
		}
		
	}

	private void test ()
	{

	}
}
