/*
 * Unity component whose getMessage writes each received string, prefixed, to the console.
 */
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.UI;

public class GetMessage : MonoBehaviour {

	public void getMessage(string message){
		print ("i got a message:"+message);
	}
}
