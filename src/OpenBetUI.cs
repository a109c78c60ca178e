/*
 * Declares a component whose constructor, Start and Update have empty bodies.
 */
using UnityEngine;

public class OpenBetUI : MonoBehaviour
{
	public OpenBetUI ()
	{

	}

	void Start ()
	{

	}

	void Update ()
	{
	
	}

}
