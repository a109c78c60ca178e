/*
 * Logs, on start, every combination of big, middle and small item counts whose total cost equals
 * price, by brute force over all three counts.
 */
using UnityEngine;

public class buycoicke : MonoBehaviour
{
    //餅乾
    public int Bigcockie = 5;
    public int Ligcockie = 3;
    public int smallcockie = 1;
    // 商品金額
    public int price = 100;
    void Start()
    {
        //i=大餅乾
        //j=中餅乾
        //k=小餅乾
        for (int i = 0; i < price / Bigcockie + 1; i++)
        {
            for (int j = 0; j < price / Ligcockie + 1; j++)
            {
                Debug.Log(j);
                for (int k = 0; k < price / smallcockie + 1; k++)
                {
                    if (i * Bigcockie + j * Ligcockie + k * smallcockie == price)
                    {
                        Debug.Log("大餅乾X" + i + "     中餅乾X" + j + "     小餅乾X" + k);
                    }
                }
            }
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
