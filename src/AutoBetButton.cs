/*
 * Flips the shared State.instance.autoBet flag on each click of the bound button, then shows one
 * of two images to match it. changePic is public and reads only the flag, so it can resync the
 * images after the flag changes elsewhere.
 */
using UnityEngine;

public class AutoBetButton : MonoBehaviour {

	public static AutoBetButton instance;

	public GameObject autoBetbutton;
    public GameObject autoPic;      //連續下注
    public GameObject autoClose;    //連續下注打開

    void Awake()
    {
        instance = this;
        UIEventListener.Get(autoBetbutton).onClick = autoBetOpenClose;
    }


	//===========自動下注===========//
	public void autoBetOpenClose(GameObject button)
    {
        if (State.instance.autoBet == false) {
            State.instance.autoBet = true;
            Debug.Log("autoBet = True !!");
		} else {
			State.instance.autoBet = false;
            Debug.Log("autoBet = false !!");
        }
		
		changePic ();
	}

	//====自動下注圖案====//
	public void changePic()
	{
		// Auto-bet on hides autoPic and shows autoClose; off does the reverse, so exactly one of
		// the two is active.
		if (State.instance.autoBet == true) 
		 {
        	autoPic.SetActive(false);
        	autoClose.SetActive(true);
		 } 
		else 
		{
            autoPic.SetActive(true);
            autoClose.SetActive(false);
        }
	}



}
