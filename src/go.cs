/*
 * Moves cube01 along x at 5 units a second each frame, until its x reaches 100 or this object's
 * trigger is entered.
 */
using UnityEngine;

public class go : MonoBehaviour
{
    public GameObject cube01;
    private bool collisionEnter;

	void Start ()
    {


      
    }

	// Update is called once per frame
	void Update ()
    {
        goo();
        
	}
    public void OnTriggerEnter(Collider other)
    {
        Debug.Log("OnTriggerEnter觸發");
        // Never reset, so movement stays stopped after the first trigger entry.
        collisionEnter = true;

    }
    void goo()
    {
        if(!collisionEnter)
        {
            if (cube01.transform.position.x < 100)
            {
                cube01.transform.Translate(5 * Time.deltaTime, 0, 0);
            }
        }
        else
        {
           
            cube01.transform.Translate(Vector3.zero);
        }
    }

}
