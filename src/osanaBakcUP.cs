/*
 * Moves eight horse objects along the track and drives the camera, the call-out sounds and the end
 * of a race. Start fills the static playNum with the scene objects, with lane i at index i.
 * starrunfun resets the lane numbering and flags, starts the run animations, binds horseNo1 to
 * horseNo8 through awakePower and then sets go. After that, FixedUpdate calls runStart on every
 * physics step. runStart moves each horse by speeds lerped from the static startSpeedA,
 * startSpeedB and afterSpeed arrays, follows the leader with _GameCamera, and calls PlayOver once
 * carEndCube reaches x 505; DetectHorseNumber ranks the horses from the same arrays for talkSpeed.
 */
using DarkTonic.MasterAudio;
using UnityEngine;

public class osanaBakcUP : MonoBehaviour
{
    #region OLD
    public static osanaBakcUP instance;
    public GameObject rSpeed_1A,   
        rSpeed_1B,
        rSpeed_2A,
        rSpeed_2B,
        rSpeed_3A, 
        rSpeed_3B,
        rSpeed_4A,
        rSpeed_4B,
        rSpeed_5A,
        rSpeed_5B,
        rSpeed_6A,
        rSpeed_6B,
        rSpeed_7A,
        rSpeed_7B,
        rSpeed_8A,
        rSpeed_8B;


    /// <summary>
    /// Objects for horse 1 to horse 8. They are null until awakePower runs, and runStart reads all
    /// eight.
    /// </summary>
    private GameObject horseNo1,
        horseNo2,
        horseNo3,
        horseNo4,
        horseNo5,
        horseNo6,
        horseNo7,
        horseNo8;

    public float no1secSpeed = 0f,
    no2secSpeed = 0f,
    no3secSpeed = 0f,
    no4secSpeed = 0f,
    no5secSpeed = 0f,
    no6secSpeed = 0f,
    no7secSpeed = 0f,
    no8secSpeed = 0f;

    /// <summary>
    /// Its world x opens the speed call-out window (above 255, below 260) and ends the race (505 or
    /// more). starrunfun puts it at 1.1 and the race end puts it at 0, both outside those windows.
    /// </summary>
    public GameObject carEndCube;


    public GameObject awardsResultsPanpal;//答案看版 勝利界面

    /// <summary>
    /// Parented to the leading horse on every step, then returned to playCollenter when the race
    /// ends.
    /// </summary>
    public GameObject _GameCamera;


    public GameObject playCollenter;



    /// <summary>
    /// Static, so it is shared by every instance. Index i is lane i, and awakePower, runStart and
    /// PlayOver all index it 0 to 7.
    /// </summary>
    public static GameObject[] playNum = new GameObject[8];



    /// <summary>
    /// Horse number held by each lane. starrunfun sets it to the lane index, and awakePower uses it
    /// to find which lane holds each horse.
    /// </summary>
    private static int[] num = new int[8];


    //紀錄看哪一匹馬在前面
    private static int[] numList = new int[8];



    private static int[] arr = new int[8];



    /// <summary>
    /// Filled by starrunfun and numtoarr with values from 0.0248 to 0.025.
    /// </summary>
    public float[] secRun = new float[8];

    [HideInInspector]
    public static float[] startSpeedA = new float[8];//馬開始速度

    [HideInInspector]
    public static float[] startSpeedB = new float[8];

    [HideInInspector]
    public static float[] afterSpeed = new float[8];//馬跑之後速度

    /// <summary>
    /// Compared with &gt;= against the x of horse 1 and horse 2. At the default 0, any position at
    /// or past 0 logs on every step.
    /// </summary>
    public int fanilEnd = 0;//重跑終點
    private bool fanilEndBool = false;//跑動作
    private bool isPlayTalkSpeed = false;
    private bool isPlayTalkWin = false;
    /// <summary>
    /// Switch point between the two speed phases. The test is strict, so a horse exactly at EndMIN
    /// still moves at the start-phase speed.
    /// </summary>
    public int EndMIN = 0;//到達點    

    private void Awake()
    {
        instance = this;
    }


    // Use this for initialization
    void Start()
    {
        //====
        playNum[0] = GameObject.Find("PlayOne").gameObject;
        // GameObject.Find only returns active objects, so all eight names must match active
        // objects when Start runs. Otherwise .gameObject on the null result throws.
        playNum[1] = GameObject.Find("PlayTwo").gameObject;
        playNum[2] = GameObject.Find("PlayThree").gameObject;
        playNum[3] = GameObject.Find("PlayFour").gameObject;
        playNum[4] = GameObject.Find("PlayFive").gameObject;
        playNum[5] = GameObject.Find("PlaySix").gameObject;
        playNum[6] = GameObject.Find("PlaySeven").gameObject;
        playNum[7] = GameObject.Find("PlayEight").gameObject;
    }

    //亂數函數

    public void numtoarr()
    {

        for (int i = 0; i < secRun.Length; i++)
        {
            secRun[i] = Random.Range(0.0248f, 0.025f); ;
        }

    }


    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Inside FixedUpdate, Time.deltaTime is the fixed step, so the lerp weights in runStart don't
    /// change with frame rate.
    /// </summary>
    private void FixedUpdate()
    {
        if (go)
        {
            runStart();
        }

    }
    public void starrunfun()
    {

        for (int a = 0; a < secRun.Length; a++)
        {
            secRun[a] = 0;
            secRun[a] = Random.Range(0.0248f, 0.025f);
        }
        for (int g = 0; g < num.Length; g++)
        {
            // Every lane gets the horse number equal to its index, so num, NewBet.pnum and numList
            // all end as 0 to 7. NewBet.pnum needs at least eight entries.
            num[g] = g;
            NewBet.pnum[g] = num[g];
            numList[NewBet.pnum[g]] = num[g];
        }
        // Starting at x 1.1 keeps both the 255 call-out test and the 505 finish test closed.
        carEndCube.transform.position = new Vector3(1.1f, carEndCube.transform.position.y, carEndCube.transform.position.z);
        // Cleared so that each race plays each call-out once.
        isPlayTalkSpeed = false;
        isPlayTalkWin = false;

        AnimRun();
        awakePower();

        // go is set last, so runStart never sees the horseNo fields before awakePower fills them.
        // Before the first awakePower they are null and runStart would throw.
        go = true;
        Debug.Log("調用成功 ");
    }

    /// <summary>
    /// 將賦值賦予馬匹
    /// </summary>
    public void awakePower()
    {
        // Every field first points at lane 0, so none stays null even for a number that no lane
        // holds.
        horseNo1 = playNum[0].gameObject;
        horseNo2 = playNum[0].gameObject;
        horseNo3 = playNum[0].gameObject;
        horseNo4 = playNum[0].gameObject;
        horseNo5 = playNum[0].gameObject;
        horseNo6 = playNum[0].gameObject;
        horseNo7 = playNum[0].gameObject;
        horseNo8 = playNum[0].gameObject;

        float[] startSpeedBNumToSpeed = new float[8];


        // With num as 0 to 7, horseNoK ends up as playNum[K-1].
        for (int i = 0; i < num.Length; i++)
        {
            //1號馬
            if (num[i] == 0)
            {
                horseNo1 = playNum[i].gameObject;              
                startSpeedBNumToSpeed[0] = startSpeedB[0];
            }
            //2號馬
            if (num[i] == 1)
            {
                horseNo2 = playNum[i].gameObject;
                startSpeedBNumToSpeed[1]= startSpeedB[1];
            }
            //3號馬
            if (num[i] == 2)
            {
                horseNo3 = playNum[i].gameObject;
                startSpeedBNumToSpeed[2] = startSpeedB[2];
            }
            //4號馬
            if (num[i] == 3)
            {
                horseNo4 = playNum[i].gameObject;
                startSpeedBNumToSpeed[3] = startSpeedB[3];
            }
            //5號馬
            if (num[i] == 4)
            {
                horseNo5 = playNum[i].gameObject;
                startSpeedBNumToSpeed[4] = startSpeedB[4];
            }
            //6號馬
            if (num[i] == 5)
            {
                horseNo6 = playNum[i].gameObject;
                startSpeedBNumToSpeed[5] = startSpeedB[5];
            }
            //7號馬
            if (num[i] == 6)
            {
                horseNo7 = playNum[i].gameObject;
                startSpeedBNumToSpeed[6] = startSpeedB[6];
            }
            //8號馬
            if (num[i] == 7)
            {
                horseNo8 = playNum[i].gameObject;
                startSpeedBNumToSpeed[7] = startSpeedB[7];
            }
        }
    }



    /// <summary>
    /// Called every FixedUpdate while go is true. Before x passes EndMIN a horse moves by
    /// Lerp(startSpeedA, startSpeedB, dt); after it, by Lerp(startSpeedB, afterSpeed, dt). With dt 0.02, A
    /// 1 and B 2, the step is 1.02 units along the camera's x axis.
    /// </summary>
    void runStart()
    {
        //1號馬
        if (horseNo1.transform.position.x > EndMIN)
        {
            // Translate moves along the main camera's x axis, while the phase test reads world x;
            // the two agree only while that axis points along world x. Camera.main must exist, or
            // this throws.
            horseNo1.transform.Translate(Mathf.Lerp(startSpeedB[0], afterSpeed[0], Time.deltaTime), 0, 0, Camera.main.transform);


        }
        else
        {
            horseNo1.transform.Translate(Mathf.Lerp(startSpeedA[0], startSpeedB[0], Time.deltaTime), 0, 0, Camera.main.transform);

        }
        //2號馬
        if (horseNo2.transform.position.x > EndMIN)
        {
            horseNo2.transform.Translate(Mathf.Lerp(startSpeedB[1], afterSpeed[1], Time.deltaTime), 0, 0, Camera.main.transform);
        }
        else
        {
            horseNo2.transform.Translate(Mathf.Lerp(startSpeedA[1], startSpeedB[1], Time.deltaTime), 0, 0, Camera.main.transform);

        }
        //3號馬
        if (horseNo3.transform.position.x > EndMIN)
        {

            horseNo3.transform.Translate(Mathf.Lerp(startSpeedB[2], afterSpeed[2], Time.deltaTime), 0, 0, Camera.main.transform);
        }
        else
        {
            horseNo3.transform.Translate(Mathf.Lerp(startSpeedA[2], startSpeedB[2], Time.deltaTime), 0, 0, Camera.main.transform);
        }
        //4號馬
        if (horseNo4.transform.position.x > EndMIN)
        {

            horseNo4.transform.Translate(Mathf.Lerp(startSpeedB[3], afterSpeed[3], Time.deltaTime), 0, 0, Camera.main.transform);
        }
        else
        {
            horseNo4.transform.Translate(Mathf.Lerp(startSpeedA[3], startSpeedB[3], Time.deltaTime), 0, 0, Camera.main.transform);
        }
        //5號馬
        if (horseNo5.transform.position.x > EndMIN)
        {
            horseNo5.transform.Translate(Mathf.Lerp(startSpeedB[4], afterSpeed[4], Time.deltaTime), 0, 0, Camera.main.transform);
        }
        else
        {
            horseNo5.transform.Translate(Mathf.Lerp(startSpeedA[4], startSpeedB[4], Time.deltaTime), 0, 0, Camera.main.transform);
        }
        //6號馬
        if (horseNo6.transform.position.x > EndMIN)
        {
            horseNo6.transform.Translate(Mathf.Lerp(startSpeedB[5], afterSpeed[5], Time.deltaTime), 0, 0, Camera.main.transform);
        }
        else
        {
            horseNo6.transform.Translate(Mathf.Lerp(startSpeedA[5], startSpeedB[5], Time.deltaTime), 0, 0, Camera.main.transform);
        }
        //7號馬
        if (horseNo7.transform.position.x > EndMIN)
        {
            horseNo7.transform.Translate(Mathf.Lerp(startSpeedB[6], afterSpeed[6], Time.deltaTime), 0, 0, Camera.main.transform);
        }
        else
        {
            horseNo7.transform.Translate(Mathf.Lerp(startSpeedA[6], startSpeedB[6], Time.deltaTime), 0, 0, Camera.main.transform);
        }
        //8號馬
        if (horseNo8.transform.position.x > EndMIN)
        {
            horseNo8.transform.Translate(Mathf.Lerp(startSpeedB[7], afterSpeed[7], Time.deltaTime), 0, 0, Camera.main.transform);
        }
        else
        {
            horseNo8.transform.Translate(Mathf.Lerp(startSpeedA[7], startSpeedB[7], Time.deltaTime), 0, 0, Camera.main.transform);
        }


        Transform leader = playNum[0].transform;
        // The highest world x wins. The strict comparison keeps the lower lane when two horses
        // tie.
        for (int i = 0; i < playNum.Length; i++)
        {
            //不斷判斷比較
            //比較之X是否為最前面
            if (leader.position.x < playNum[i].transform.position.x)
            {
                leader = playNum[i].transform;
            }
        }
        // SetParent keeps the camera's world pose by default, so the camera doesn't jump but moves
        // with the new leader from then on.
        _GameCamera.transform.SetParent(leader);


        // These lines check horse 1 and horse 2 only, and log on every step that either is at or
        // past fanilEnd.
        if (horseNo1.transform.position.x >= fanilEnd)
        {
            print("第一名過終點");

        }

        if (horseNo2.transform.position.x >= fanilEnd)
        {
            print("第二名過終點");

        }


        // The 255 to 260 window is open for several fixed steps; talkSpeed, and its sound, plays
        // on the first of them only.
        if (carEndCube.transform.position.x > 255)
        {
            if (carEndCube.transform.position.x < 260 && !isPlayTalkSpeed)
            {
                Debug.Log("x>255  &x<260");
                talkSpeed();
                isPlayTalkSpeed = true;
            }
        }

        //顯示冠軍號碼
        // Once a race, for the leader as it passes 500; lane i carries horse i + 1.
        if (leader.position.x > 500 && !isPlayTalkWin)
        {
            // If the leader is lane 2, IndexOf gives 2 and the sound 09_Champion_03_ plays.
            MasterAudio.PlaySoundAndForget("09_Champion_0" + (System.Array.IndexOf(playNum, leader.gameObject) + 1) + "_");
            isPlayTalkWin = true;
        }

        //結算
        if (carEndCube.transform.position.x >= 505)
        {     
       
            // The camera leaves the leader before PlayOver deactivates the horses; as a child of
            // an inactive object it would be disabled too.
            _GameCamera.transform.SetParent(playCollenter.transform);

            carEndCube.transform.position = new Vector3(0, carEndCube.transform.position.y, carEndCube.transform.position.z);

            PlayOver();
        }
    }




    /// <summary>
    /// Ranks horses by an estimated distance over two 25-step phases, each step the Lerp runStart
    /// moves by at dt 0.02. With A 1, B 2 and afterSpeed 3 this is (1 + 0.02) * 25 + (2 + 0.02) * 25 = 76.
    /// The result fills horseRealNo, giving the horse at each place, and horseRealNumToNo, giving
    /// the place of each horse.
    /// </summary>
    public static void DetectHorseNumber()
    {
        float[] distance = new float[8];
        for (int i = 0; i < startSpeedA.Length; i++)
        {
            distance[i] = (startSpeedA[i] + (startSpeedB[i] - startSpeedA[i]) * 0.02f) * 25 + (startSpeedB[i] + (afterSpeed[i] - startSpeedB[i]) * 0.02f) * 25;
        }


        // Places are picked by selection. For place j, the candidate starts as horse j, and any
        // horse with a strictly greater remaining distance replaces it. The winner's distance is
        // then set to 0, which drops it from later places while the other distances stay above 0.
        // With distances 76, 80 and 70, place 0 picks horse 1 and zeroes it. Place 1 then starts
        // at horse 1, now 0, and picks horse 0 at 76.
        float firstmaxnumeber = 0;
        for (int j = 0; j < startSpeedA.Length; j++)
        {
            horseRealNo[j] = j;//預設馬匹代號
            firstmaxnumeber = distance[j];
            for (int i = 0; i < startSpeedA.Length; i++)
            {
                if (firstmaxnumeber < distance[i])
                {
                    horseRealNo[j] = i;//此名次比較後之馬匹代號
                    firstmaxnumeber = distance[i];
                }
            }
            distance[horseRealNo[j]] = 0;
        }

        for (int i = 0; i < num.Length; i++)
        {
            // If horseRealNo[0] is 1, then horseRealNumToNo[1] is 0.
            horseRealNumToNo[horseRealNo[i]] = i;
        }

        //檢查
        Debug.Log("第一名馬是" + (horseRealNo[0] + 1) + "號"
                    + ",  第二名馬是" + (horseRealNo[1] + 1) + "號" +
                    ",  後續馬排名:" + (horseRealNo[2] + 1) + "," + (horseRealNo[3] + 1) + "," + (horseRealNo[4] + 1) + "," + (horseRealNo[5] + 1) + "," + (horseRealNo[6] + 1) + "," + (horseRealNo[7] + 1));
    }





    public static int[] horseRealNo = new int[8];//馬匹順位
    public static int[] horseRealNumToNo = new int[8];//馬匹順位對到馬匹號碼


    public GameObject[] onEndPlayer = new GameObject[8];


    #region 測試後新增設定
    /// <summary>
    /// Sixteen slots: AnimRun sets all sixteen running, PlayOver puts slots i and i + 8 back to
    /// idle for each horse i. Every slot must be assigned, or SetBool throws.
    /// </summary>
    public Animator[] anim = new Animator[16];
    #endregion

    /// <summary>
    /// 馬開始跑的動畫
    /// </summary>
    void AnimRun()
    {
        for (int i = 0; i < anim.Length; i++)
        {
            anim[i].SetBool("SpeedRun", true);
            anim[i].SetBool("Idle01", false);
        }

    }



    public void talkSpeed()
    {

        for (int i = 0; i < num.Length; i++)
        {
            // Plays the call-out for the horse DetectHorseNumber put first. If horseRealNo[0] is
            // 4, then horseRealNumToNo[4] is 0, j is 4 and 05_SpeedUp_05_ plays. Before any
            // ranking, every entry is still 0, so all eight call-outs play.
            if (horseRealNumToNo[i] == 0)
            {
                int j = i;

                if (j == 0)
                {
                    MasterAudio.PlaySoundAndForget("05_SpeedUp_01_");
                }
                if (j == 1)
                {
                    MasterAudio.PlaySoundAndForget("05_SpeedUp_02_");
                }
                if (j == 2)
                {
                    MasterAudio.PlaySoundAndForget("05_SpeedUp_03_");
                }
                if (j == 3)
                {
                    MasterAudio.PlaySoundAndForget("05_SpeedUp_04_");
                }
                if (j == 4)
                {
                    MasterAudio.PlaySoundAndForget("05_SpeedUp_05_");
                }
                if (j == 5)
                {
                    MasterAudio.PlaySoundAndForget("05_SpeedUp_06_");
                }
                if (j == 6)
                {
                    MasterAudio.PlaySoundAndForget("05_SpeedUp_07_");
                }
                if (j == 7)
                {
                    MasterAudio.PlaySoundAndForget("05_SpeedUp_08_");
                }
                Debug.Log("ssssssssssssssssssssssssssssssssssssss" + j);
            }
        }
    }

    void takepic()
    {

    }

    void PlayOver()
    {
        awardsResultsPanpal.SetActive(true);
        State.instance.winshowthis(true);

        for (int i = 0; i < playNum.Length; i++)
        {
            // x goes back to 0 while y and z are kept.
            playNum[i].transform.position = new Vector3(0, playNum[i].transform.position.y, playNum[i].transform.position.z);
            //停止馬匹狀態
            anim[i].SetBool("SpeedRun", false);
            anim[i].SetBool("Idle01", true);
            anim[i + 8].SetBool("SpeedRun", false);
            anim[i + 8].SetBool("Idle01", true);
            //清空所有馬匹
            playNum[i].SetActive(false);
        }

        // Clearing go stops FixedUpdate from moving the deactivated horses. GExample is started by
        // name, so State's script needs a coroutine method with that name.
        go = false;


        //開啟音效控制
        State.instance.StartCoroutine("GExample");
    }



    public bool changAnimSpeedRun;
    public bool polight = false;

    //按鈕相關測試開關
    public bool go = false;


    public GameObject onOffPic;


    #endregion
}
