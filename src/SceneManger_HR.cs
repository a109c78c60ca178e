/*
 * Starts loading build scene 0 asynchronously in Start; each Update starts a coroutine that raises
 * the slider by 0.01 and lets the scene activate once the slider reads 1 and loading has reached
 * 0.9.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class SceneManger_HR : MonoBehaviour
{
	private AsyncOperation asy;
	public UISlider ui;

	public SceneManger_HR ()
	{

	}

	void Start ()
	{
		asy = SceneManager.LoadSceneAsync (0);
	}
	
	// Update is called once per frame
	void Update ()
	{
		StartCoroutine (TiaoZhuanNext ());
	}

	private IEnumerator TiaoZhuanNext ()
	{
		asy.allowSceneActivation = false;
		if (ui.value != 1f || asy.progress < 0.9f) {
			ui.value += 0.01f;
			yield return new WaitForEndOfFrame ();
		} else if (asy.progress >= 0.9f) {
			asy.allowSceneActivation = true;
		}
		
	}
}
