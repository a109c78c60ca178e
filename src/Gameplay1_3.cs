using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Moves three runners right at random speeds until one of them reaches x = 500.
/// </summary>
public class Gameplay1_3 : MonoBehaviour
{
    public GameObject playnum01;
    public GameObject[] playnum;

    void Start()
    {
        playnum[0].transform.Translate(0, 0, 0);
        playnum[1].transform.Translate(0, 0, 0);
        playnum[2].transform.Translate(0, 0, 0);
    }
    void Update()
    {
        // Each of the three runners is checked against the limit.
        if (playnum[0].transform.position.x < 500)
        {
            if (playnum[1].transform.position.x < 500)
            {
                if (playnum[2].transform.position.x < 500)
                {
                    HorseRun0to50();

                }
            }
        }
    }
    void HorseRun0to50()
    {

        float p1 = 0;
        // The int overload of Random.Range excludes its upper end, so speeds are 10 to 19 units
        // per second. The speed is drawn again every frame.
        p1 += Random.Range(10, 20) * Time.deltaTime;
        float p2 = 0;
        p2 += Random.Range(10, 20) * Time.deltaTime;
        float p3 = 0;
        p3 += Random.Range(10, 20) * Time.deltaTime;

        playnum[0].transform.Translate(p1, 0, 0);
        Debug.Log("num01=" + playnum[0].transform.position.x + "     p1=" + p1);
        playnum[1].transform.Translate(p2, 0, 0);
        playnum[2].transform.Translate(p3, 0, 0);
    }
}
