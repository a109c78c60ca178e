/*
 * Both level buttons load scene build index 5 asynchronously, whichever is clicked; Back_Lobby
 * loads index 3 synchronously.
 */
using UnityEngine;

public class ChooseLevel : MonoBehaviour
{

    public GameObject hrlevel_01, hrlevel_02;
    void Awake()
    {
        UIEventListener.Get(hrlevel_01).onClick = ChooseClick;
        UIEventListener.Get(hrlevel_02).onClick = ChooseClick;
    }

    void ChooseClick(GameObject button)
    {
        Debug.Log("button.name" + button);

        // The match is by GameObject reference, so only the two assigned objects start a load.
        if (button == hrlevel_01)
        {
            UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(5);
        }

        if (button == hrlevel_02)
        {
            UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(5);
        }
    }

    public void Back_Lobby()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene(3);
    }
}
