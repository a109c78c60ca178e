using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class AutoLoadScene : MonoBehaviour {
	public int scene;
	private float startTime;
	public float delay = 1.5f;
	public float delay2 = 1.5f;
	// Use this for initialization
	void Start () {
		StartCoroutine(load());
	}

	IEnumerator load(){
		yield return new WaitForSeconds(delay);

		// Ensures at least delay2 seconds pass from the load start before this object goes away.
		startTime = Time.time + delay2;
		AsyncOperation lvl = Application.LoadLevelAdditiveAsync(scene);

		yield return lvl;

		while(Time.time < startTime)
			yield return null;

		Destroy (gameObject);
	}
}
