using UnityEngine;

/// <summary>
/// Contains only empty Unity message methods.
/// </summary>
public class UI_CheckEarnCoin : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
