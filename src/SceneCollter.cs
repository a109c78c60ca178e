using UnityEngine;

public class SceneCollter : MonoBehaviour {

	public bool lightswich;

	public GameObject a;
	// Use this for initialization
	void Start ()
	{

		// Looked up by name once; if no "Plight01" exists, a is null and Onlight will throw.
		a = GameObject.Find ("Plight01");
	}
	
	// Update is called once per frame
	void Update ()
    {
	
		// Checked every frame, so toggling lightswich takes effect at once; turning it off does
		// not bring the light back.
		if(lightswich)
		{
			Onlight();
		}
		else
		{
			Offlight();
		}
	}

	public void Onlight()
	{
		a.SetActive (false);
	}

	public void Offlight()
	{
	}

}
