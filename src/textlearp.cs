/*
 * In every frame, eases up to five cubes towards inspector target points, switching from the p1
 * set to the pNo set once a cube passes x 250, and logs Time.time.
 */
using UnityEngine;

public class textlearp : MonoBehaviour {

    public GameObject[] cube;
    public Vector3 p1A, p1B, p1C, p1D, p1E;
    public Vector3 pNo1, pNo2, pNo3, pNo4, pNo5;
    /// <summary>
    /// Fraction of the remaining gap covered per second. Vector3.Lerp clamps its weight at 1, so
    /// with smooth 60 and dt 0.02 the weight of 1.2 becomes 1 and the cube jumps straight to its
    /// target.
    /// </summary>
    public float smooth;

    void Start () {

    }

    /// <summary>
    /// Each cube moves towards its first target while its x is below 250, then towards its second
    /// target. Lerp with smooth * dt covers a fixed fraction of the remaining gap per frame. With
    /// smooth 2 and dt 0.02, that is 4 percent. Only the first five cubes are handled.
    /// </summary>
    void Update () {
        Debug.Log(Time.time);

        // Cubes past index 4 are visited but match no case, and a shorter array simply handles
        // fewer cubes.
        for (int i = 0; i < cube.Length; i++)
        {
            switch (i)
            {
                case 0:
                    // Easing only approaches the target, so a cube crosses 250 only if p1A's x is
                    // above 250. From x 0 with p1A.x at 300 and a weight of 4 percent, the first
                    // frame reaches x 12.
                    if (cube[0].transform.position.x < 250)
                        cube[0].transform.position = Vector3.Lerp(cube[0].transform.position, p1A, smooth * Time.deltaTime);
                    else
                        cube[0].transform.position = Vector3.Lerp(cube[0].transform.position, pNo1, smooth * Time.deltaTime);
                    break;
                case 1:
                    if (cube[1].transform.position.x < 250)
                        cube[1].transform.position = Vector3.Lerp(cube[1].transform.position, p1B, smooth * Time.deltaTime);
                    else
                        cube[1].transform.position = Vector3.Lerp(cube[1].transform.position, pNo2, smooth * Time.deltaTime);
                    break;
                case 2:
                    if (cube[2].transform.position.x < 250)
                        cube[2].transform.position = Vector3.Lerp(cube[2].transform.position, p1C, smooth * Time.deltaTime);
                    else
                        cube[2].transform.position = Vector3.Lerp(cube[2].transform.position, pNo3, smooth * Time.deltaTime);
                    break;
                case 3:
                    if (cube[3].transform.position.x < 250)
                        cube[3].transform.position = Vector3.Lerp(cube[3].transform.position, p1D, smooth * Time.deltaTime);
                    else
                        cube[3].transform.position = Vector3.Lerp(cube[3].transform.position, pNo4, smooth * Time.deltaTime);
                    break;
                case 4:
                    if (cube[4].transform.position.x < 250)
                        cube[4].transform.position = Vector3.Lerp(cube[4].transform.position, p1E, smooth * Time.deltaTime);
                    else
                        cube[4].transform.position = Vector3.Lerp(cube[4].transform.position, pNo5, smooth * Time.deltaTime);
                    break;
            }
        }
    }
}
