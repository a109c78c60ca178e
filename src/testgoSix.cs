using UnityEngine;
using UnityEngine.SceneManagement;

public class testgoSix : MonoBehaviour {

    /// <summary>
    /// NGUI calls this on both press and release; only the press starts the async load of build
    /// index 6.
    /// </summary>
    void OnPress(bool Press)
    {
        if (Press)
            SceneManager.LoadSceneAsync(6);
    }
}
