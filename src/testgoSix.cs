using UnityEngine;
using UnityEngine.SceneManagement;

public class testgoSix : MonoBehaviour {

    /// <summary>
    /// NGUI calls this on both press and release, so each click starts two async loads of build
    /// index 6.
    /// </summary>
    void OnPress(bool Press)
    {
        SceneManager.LoadSceneAsync(6);
    }
}
