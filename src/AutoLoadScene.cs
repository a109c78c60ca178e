/*
 * After delay seconds, additively loads the scene with build index scene, then destroys this
 * object once the load ends and delay2 seconds have passed since it began.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class AutoLoadScene : MonoBehaviour {
	public int scene;
	private float destroyTime;
	public float delay = 1.5f;
	public float delay2 = 1.5f;
	// Use this for initialization
	void Start () {
		StartCoroutine(load());
	}

	IEnumerator load(){
		yield return new WaitForSeconds(delay);

		destroyTime = Time.time + delay2;
		yield return Application.LoadLevelAdditiveAsync(scene);

		while(Time.time < destroyTime)
			yield return null;

		Destroy (gameObject);
	}
}
