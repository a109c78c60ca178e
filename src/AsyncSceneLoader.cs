using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class AsyncSceneLoader : MonoBehaviour {
	#region Data structures
	[Serializable]
	public struct SceneData {
		public string name;
		public bool additive;
	}
	#endregion
	
	#region Fields
	public SceneData[] scenes;
	#endregion

	#region Method
	/// <summary>
	/// Scenes load one at a time, each waiting for the previous load to finish.
	/// </summary>
	IEnumerator Start() {
		PxInit.audioLoaded = true;
		// A non-additive load would unload this loader with its scene, so it is kept until the last load.
		bool keep = Array.Exists(scenes, s => !s.additive);
		if(keep) DontDestroyOnLoad(gameObject);

		for(int i = 0; i < scenes.Length; i++) {
			if(scenes[i].additive) {
				yield return SceneManager.LoadSceneAsync(scenes[i].name, LoadSceneMode.Additive);
			} else {
				// A non-additive load unloads the current scene.
				yield return SceneManager.LoadSceneAsync(scenes[i].name);
			}
		}
		if(keep) Destroy(gameObject);
	}
	#endregion
}
