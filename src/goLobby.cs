/*
 * When obj is clicked, asynchronously loads the scene at build index 5, through a handler
 * registered in Awake.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class goLobby : MonoBehaviour
{
    public enum scene
    {
        sceneOne=0,
        sceneTwo=1,
        sceneThree=2,
        sceneFour=3,
        sceneFive=4,
        sceneSix=5,
        SceneSeven=6,
        SceneEight=7,

    }
    public GameObject obj;


    void Awake()
    {
        // Assignment replaces any earlier click handler on obj.
        UIEventListener.Get(obj).onClick = clickbutton;
    }
    void clickbutton(GameObject button)
    {
        SceneManager.LoadSceneAsync((int)scene.sceneSix);

    }
}
