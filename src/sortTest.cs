/*
 * Bubble-sorts scores ascending in place in every frame and logs all six values. After the first
 * frame nothing is swapped, but the logging continues.
 */
using UnityEngine;

public class sortTest : MonoBehaviour {

    int temp;
    public int[] scores =new int[]{ 1,55,22,44, 99,90902  };

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        for (int i = 0; i < scores.Length - 1; i++)
        {
            for (int j = 0; j < scores.Length - i - 1; j++)
            {
                // First pass: 55 swaps with 22, then with 44, giving 1,22,44,55,99,90902, which is
                // already sorted.
                if (scores[j] > scores[j + 1])
                {
                    temp = scores[j + 1];
                    scores[j + 1] =scores[j];
                    scores[j] =temp;
                }
            }
        }


        foreach (int i in scores)
        {
            Debug.Log(i);
        }
    }
}
