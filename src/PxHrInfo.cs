/*
 * Pages a four-entry info panel with left and right buttons. Each click slides tableBar half a
 * unit and, while the page index gs stays within 0 to 3, shows only the matching LvScene object.
 */
using UnityEngine;

public class PxHrInfo : MonoBehaviour
{
	public GameObject rbutton, lbutton;
    public GameObject tableBar;
	public int gs;

	public GameObject[] LvScene = new GameObject[4];

	// Use this for initialization
	void Awake ()
	{
		// Both buttons share one handler, which tells them apart by reference.
		UIEventListener.Get(rbutton).onClick = Move;
		UIEventListener.Get(lbutton).onClick = Move;
	}

	private void Move(GameObject button)
	{
		if (button == rbutton)
		{
			// The bar slides right only while x > -2.1 and left only while x < -1.4. gs changes
			// only inside those bounds, so a click past a limit does nothing.
			if (tableBar.transform.position.x > -2.1f)
			{
				tableBar.transform.Translate (-0.5f, 0, 0);

                // gs stays within the four pages 0 to 3.
                if (gs >= 0 && gs < 3)
                {
                    gs = gs + 1;
                    infoChange();
                }

			}
		}

		if (button == lbutton)
		{
			if (tableBar.transform.position.x < -1.4f)
			{
				tableBar.transform.Translate (0.5f,0,0);


                if (gs > 0 && gs <= 3)
                {
                    gs = gs - 1;
                    infoChange();
                }

            }
			

		}
	}

	private void infoChange()
	{
        // A gs outside 0–3 matches no case and leaves visibility unchanged.
        switch (gs)
        {
            case 0: LvScene[0].SetActive(true); LvScene[1].SetActive(false); LvScene[2].SetActive(false); LvScene[3].SetActive(false); break;
            case 1: LvScene[0].SetActive(false); LvScene[1].SetActive(true); LvScene[2].SetActive(false); LvScene[3].SetActive(false); break;
            case 2: LvScene[0].SetActive(false); LvScene[1].SetActive(false); LvScene[2].SetActive(true); LvScene[3].SetActive(false); break;
            case 3: LvScene[0].SetActive(false); LvScene[1].SetActive(false); LvScene[2].SetActive(false); LvScene[3].SetActive(true); break;
        }
	}



}
