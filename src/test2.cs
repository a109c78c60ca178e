using UnityEngine;

public class test2 : MonoBehaviour {

    /// <summary>
    /// Eight entries, one per horse number.
    /// </summary>
    public int[] ary = new int[] { 1, 2, 3, 4, 5, 6, 7, 8 };
	// Use this for initialization
	void Start () {
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
