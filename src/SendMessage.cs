/*
 * On a mouse click, sends a text to a getMessage method on the object named Cube01Send; a click
 * while that object is not found only repeats the lookup.
 */
using UnityEngine;

public class SendMessage : MonoBehaviour
{
	private GameObject cube2;

	public SendMessage ()
	{
	}

	void Start ()
	{
		findGameObject ();
	}

	void findGameObject ()
	{
		cube2 = GameObject.Find ("Cube01Send");
	}
	// Update is called once per frame
	void Update ()
	{
	}



	void OnMouseDown ()
	{
		if (!cube2) 
		{
			findGameObject ();
		}else {
		string message = "cube1 has been clicked.";
			print (message);
		cube2.SendMessage ("getMessage", message);
		}
	}
}
