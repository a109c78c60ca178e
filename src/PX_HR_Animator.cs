/*
 * At Start, switches every listed horse animator from idle to running if go is already set.
 */
using UnityEngine;

public class PX_HR_Animator : MonoBehaviour {

	public Animator[] anim = new Animator[16]; 
	// Use this for initialization
	void Start () {

		if(PlayerNumClass.instance.go){
		for(int x=0; x<anim.Length; x++)
				{
				anim[x].SetBool ("SpeedRun",true);
	            anim[x].SetBool ("Idle01",false);
				}
		}
	}
}
