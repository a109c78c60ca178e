/*
 * Shows details for one horse at a time. Awake wires each Uinumber button to cclick, which
 * activates the horse model, background and info panel at the clicked index and deactivates those
 * at every other index. While xx is true, Update turns hrRotate 20 degrees per second about the y
 * axis.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HorseInFo : MonoBehaviour {
    public static HorseInFo instance;
    public List<GameObject> objTest = new List<GameObject>();

    public ArrayList hrModel;
    public List<int> tt = new List<int>();
    public GameObject hrRotate;

    public GameObject[] Uinumber = new GameObject[8];
    public GameObject[] bgnumber = new GameObject[8];

    public GameObject[] horseModel = new GameObject[8];
    public Animator[] animInFo = new Animator[8];
    public GameObject[] horseInfo = new GameObject[8];

    public bool xx;
    public void Awake() {
        instance = this;
        xx = false;
        for (int i = 0; i < horseModel.Length; i++) {
            this.hrModel = new ArrayList() { horseModel[i] };
            UIEventListener.Get(Uinumber[i]).onClick = cclick;
        }
    }

    public void cclick(GameObject button) {
        for (int i = 0; i < Uinumber.Length; i++) {
            // The four arrays are indexed in parallel, so each index must refer to the same horse
            // in all of them.
            if (button == Uinumber[i]) {
                horseModel[i].SetActive(true);
                bgnumber[i].SetActive(true);
                horseInfo[i].SetActive(true);
            } else {
                horseModel[i].SetActive(false);
                bgnumber[i].SetActive(false);
                horseInfo[i].SetActive(false);
            }
        }
    }

    void Update() {
        if (xx) {
            hrRotate.transform.Rotate(0, 20.0f * Time.deltaTime, 0);
            // The bound is a fixed 8, so animInFo needs at least eight assigned animators.
            for (int i = 0; i < 8; i++) {
                animInFo[i].SetFloat("idleSpeed", 0.4f);
            }
        }
    }
}
