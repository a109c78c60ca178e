/*
 * Declares a component whose constructor and OnPress method have empty bodies.
 */
using UnityEngine;

public class ChangeScene : MonoBehaviour
{
	public ChangeScene ()
	{

	}

	void OnPress ()
	{
	}



}
