/*
 * Exposes a static instance and switches every plFX object off or on together. All eight default
 * slots must be assigned, or SetActive on an empty slot throws.
 */
using UnityEngine;

public class closeplayFX : MonoBehaviour {

    public static closeplayFX instance;
    public GameObject[] plFX = new GameObject[8];
    // Use this for initialization
    private void Awake()
    {
        instance = this;
    }
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}


    public void closeActiveFX()
    {
        for (int i = 0; i < plFX.Length; i++)
        {
            plFX[i].SetActive(false);
        }
    }

    public void openActiveFX()
    {
        for (int i = 0; i < plFX.Length; i++)
        {
            plFX[i].SetActive(true);
        }
    }
}
