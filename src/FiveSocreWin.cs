/*
 * Holds eight UILabel references and exposes the most recently awakened component through the
 * static instance.
 */
using UnityEngine;

public class FiveSocreWin : MonoBehaviour {

    public static FiveSocreWin instance;

    public UILabel title01_5score01, title01_5score02, title01_5score03, title01_5score04, title01_5score05, title01_5score06, title01_5score07, title01_5score08;

    void Awake()
    {
        instance = this;
    }
}
