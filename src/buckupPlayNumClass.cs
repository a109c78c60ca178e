/*
 * Moves eight runner objects through a race in physics steps and plays race audio. starrunfun
 * randomizes per-place rates, copies the order from NewBet.pnum into num and its inverse numList,
 * and sets all animators running. awakePower then binds each place index to a runner and positions
 * its two targets, and setting go lets FixedUpdate call runStart each step. runStart eases every
 * runner toward its A target, or its B target once past EndMIN, and plays the speed-up and
 * champion clips once per race. When carEndCube's x reaches 505, PlayOver shows results, resets
 * and hides the runners and clears go.
 */
using UnityEngine;
using DarkTonic.MasterAudio;
using System;

public class buckupPlayNumClass : MonoBehaviour
{

    /// <summary>
    /// Set in Awake; if several instances exist, the last one to wake is the one held.
    /// </summary>
    public static buckupPlayNumClass instance;

    /// <summary>
    /// Targets per place: awakePower puts the A object of place N at x 800 and the B object at x
    /// 1200, each on its runner's y and z.
    /// </summary>
    public GameObject rSpeed_1A;
    public GameObject rSpeed_1B;
    public GameObject rSpeed_2A;
    public GameObject rSpeed_2B;
    public GameObject rSpeed_3A;
    public GameObject rSpeed_3B;
    public GameObject rSpeed_4A;
    public GameObject rSpeed_4B;
    public GameObject rSpeed_5A;
    public GameObject rSpeed_5B;
    public GameObject rSpeed_6A;
    public GameObject rSpeed_6B;
    public GameObject rSpeed_7A;
    public GameObject rSpeed_7B;
    public GameObject rSpeed_8A;
    public GameObject rSpeed_8B;
    /// <summary>
    /// Runner bound to each place 0..7 for the current race; runStart moves these fields, not
    /// playNum directly.
    /// </summary>
    GameObject horseNo1;
    GameObject horseNo2;
    GameObject horseNo3;
    GameObject horseNo4;
    GameObject horseNo5;
    GameObject horseNo6;
    GameObject horseNo7;
    GameObject horseNo8;

    /// <summary>
    /// Lerp rates used once a runner's x is past EndMIN; a zero value leaves that runner where it
    /// is from then on.
    /// </summary>
    public float no1secSpeed;
    public float no2secSpeed;
    public float no3secSpeed;
    public float no4secSpeed;
    public float no5secSpeed;
    public float no6secSpeed;
    public float no7secSpeed;
    public float no8secSpeed;

    public GameObject carEndCube;
    public Vector3 road1 = new Vector3(800f, 0, 0);
    /// <summary>
    /// Base lerp rate for each place while at or below EndMIN, redrawn in 0.0248..0.025 for every
    /// race.
    /// </summary>
    public float[] secRun = new float[8];
    public GameObject[] onEndPlayer = new GameObject[8];
    public GameObject[] playNum = new GameObject[8];
    public GameObject awardsResultsPanpal;
    public GameObject _GameCamera;
    public GameObject playCollenter;
    //滑動速度
    public float SpeedNo1;
    public float SpeedNo2;
    public float SpeedNo3;
    public float SpeedNo4;
    public float SpeedNo5;
    public float SpeedNo6;
    public float SpeedNo7;
    public float SpeedNo8;



    /// <summary>
    /// The prints in runStart fire on every step while place 0 or place 1 is at or past this x,
    /// with no once-only flag.
    /// </summary>
    public int fanilEnd;
    bool fanilEndBool;
    bool isPlayTalkSpeed;
    bool isPlayTalkWin;
    /// <summary>
    /// Threshold on x, compared as float, above which a runner switches to its B target and its
    /// noNsecSpeed rate.
    /// </summary>
    public int EndMIN;
    /// <summary>
    /// num[i] is the place of runner playNum[i]; numList is its inverse, giving the runner slot for
    /// each place.
    /// </summary>
    private int[] num = new int[8];
    private int[] numList=new int[8];
    private int[] arr = new int[8];


    /// <summary>
    /// Drawn per slot by randStartSpeed, A in 0.36..0.38 and B in 0.38..0.40.
    /// </summary>
    public float[] startSpeedA = new float[8];
    public float[] startSpeedB = new float[8];
    public bool polight;
    
    
    public bool go;
    public GameObject onOffPic;
    /// <summary>
    /// Entries i and i + 8 both belong to runner slot i in PlayOver, which needs at least sixteen;
    /// AnimRun sets every entry, so none may be null.
    /// </summary>
    public Animator[] anim = new Animator[16];
    public bool changAnimSpeedRun;
    private void Awake()
    {
        instance = this;
    }
    void Start()
    {
      
    }


    /// <summary>
    /// Redraws each per-place base rate in 0.0248..0.025, the same draw starrunfun makes at race
    /// start.
    /// </summary>
    public void numtoarr()
    {
        for (int i = 0; i < secRun.Length; i++)
        {
            secRun[i] = UnityEngine.Random.Range(0.0248f, 0.025f);
        }
          
    }
    private void randStartSpeed()
    {
        for (int i = 0; i < startSpeedA.Length; i++)
        {
            startSpeedA[i] = UnityEngine.Random.Range(0.36f, 0.38f);
            startSpeedB[i] = UnityEngine.Random.Range(0.38f, 0.40f);
            Debug.Log(startSpeedA+"startSpeedA");
        }
    }
    void Update()
    {
		
    }

    /// <summary>
    /// Races advance in fixed steps, so Time.deltaTime inside runStart is the fixed timestep.
    /// </summary>
    void FixedUpdate()
    {
        if (go)
        {
            runStart();
        }
    }

    /// <summary>
    /// Starts a race. NewBet.pnum needs at least eight entries, each within 0..7, or the numList
    /// indexing throws IndexOutOfRangeException.
    /// </summary>
    public void starrunfun()
    {
        for (int i = 0; i < secRun.Length; i++)
        {
            secRun[i] = 0;
            secRun[i] = UnityEngine.Random.Range(0.0248f, 0.025f);
        }

        for (int i = 0; i < num.Length; i++)
        {
            num[i] = NewBet.pnum[i];
            // Inverse mapping: pnum {2, 0, ...} gives num[0] = 2, numList[2] = 0 and numList[0] =
            // 1, so runner slot 1 holds place 0.
            numList[NewBet.pnum[i]] = i;
     
        }

        // x 1.1 is below both the 255 and the 505 checks in runStart, so no cube trigger fires
        // until the cube moves past them.
        carEndCube.transform.position = new Vector3(1.1f, carEndCube.transform.position.y, carEndCube.transform.position.z);
        // Cleared so the speed-up and champion clips can play again this race.
        isPlayTalkSpeed = false;
        isPlayTalkWin = false;
        AnimRun();
        awakePower();
        // Set last, so runStart's first step already sees runners bound by awakePower.
        go = true;
        Debug.Log("調用成功 ");
    }

    /// <summary>
    /// Each horseNo field starts as playNum[0], so a place not found in num leaves that field on
    /// playNum[0].
    /// </summary>
    public void awakePower()
    {
        horseNo1 = playNum[0].gameObject;
        horseNo2 = playNum[0].gameObject;
        horseNo3 = playNum[0].gameObject;
        horseNo4 = playNum[0].gameObject;
        horseNo5 = playNum[0].gameObject;
        horseNo6 = playNum[0].gameObject;
        horseNo7 = playNum[0].gameObject;
        horseNo8 = playNum[0].gameObject;
        float[] data = new float[8];
        for (int i = 0; i < num.Length; i++)
        {
            if (num[i] == 0)
            {
                // The camera follows the place-0 runner until runStart moves it back under
                // playCollenter at the end.
                _GameCamera.transform.SetParent(playNum[i].transform);
                horseNo1 = playNum[i].gameObject;
                data[0] = startSpeedB[0];
                // The targets share the runner's y and z, so the easing in runStart changes x
                // only.
                rSpeed_1A.transform.position = new Vector3(800f, horseNo1.transform.position.y, horseNo1.transform.position.z);
                rSpeed_1B.transform.position = new Vector3(1200, horseNo1.transform.position.y, horseNo1.transform.position.z);
            }
            if (num[i] == 1)
            {
                horseNo2 = playNum[i].gameObject;
                rSpeed_2A.transform.position = new Vector3(800, horseNo2.transform.position.y, horseNo2.transform.position.z);
                rSpeed_2B.transform.position = new Vector3(1200, horseNo2.transform.position.y, horseNo2.transform.position.z);
            }

            if (num[i] == 2)
            {
                horseNo3 = playNum[i].gameObject;
                data[2] = startSpeedB[2];
                rSpeed_3A.transform.position = new Vector3(800, horseNo3.transform.position.y, horseNo3.transform.position.z);
                rSpeed_3B.transform.position = new Vector3(1200, horseNo3.transform.position.y, horseNo3.transform.position.z);
            }

            if (num[i] == 3)
            {
				 horseNo4 = playNum[i].gameObject;
                 data[3] = startSpeedB[3];
                rSpeed_4A.transform.position = new Vector3(800, horseNo4.transform.position.y, horseNo4.transform.position.z);
                rSpeed_4B.transform.position = new Vector3(1200, horseNo4.transform.position.y, horseNo4.transform.position.z);
            }
            if (num[i] == 4)
            {
					 horseNo5 = playNum[i].gameObject;
                 data[4] = startSpeedB[4];
                rSpeed_5A.transform.position = new Vector3(800, horseNo5.transform.position.y, horseNo5.transform.position.z);
                rSpeed_5B.transform.position = new Vector3(1200, horseNo5.transform.position.y, horseNo5.transform.position.z);
            }

            if (num[i] == 5)
            {
				 horseNo6 = playNum[i].gameObject;
                data[5] = startSpeedB[5];
                rSpeed_6A.transform.position = new Vector3(800, horseNo6.transform.position.y, horseNo6.transform.position.z);
                rSpeed_6B.transform.position = new Vector3(1200, horseNo6.transform.position.y, horseNo6.transform.position.z);
            }

            if (num[i] == 6)
            {
				 horseNo7 = playNum[i].gameObject;
                data[6] = startSpeedB[6];
                rSpeed_7A.transform.position = new Vector3(800, horseNo7.transform.position.y, horseNo7.transform.position.z);
                rSpeed_7B.transform.position = new Vector3(1200, horseNo7.transform.position.y, horseNo7.transform.position.z);
            }
            if (num[i] == 7)
            {
				 horseNo8 = playNum[i].gameObject;
                 data[7] = startSpeedB[7];
                rSpeed_8A.transform.position = new Vector3(800, horseNo8.transform.position.y, horseNo8.transform.position.z);
                rSpeed_8B.transform.position = new Vector3(1200, horseNo8.transform.position.y, horseNo8.transform.position.z);
            }
        }

    }
    /// <summary>
    /// Each step moves a runner a fraction rate × dt of its remaining distance. For example, rate
    /// 0.025 and dt 0.02 give t 0.0005, so from x 0 toward 800 the first step covers 0.4 units, and
    /// later steps shrink as the gap closes.
    /// </summary>
    void runStart()
    {
        
            // At or below EndMIN the runner eases toward its A target at x 800 with secRun[0];
            // above it, it eases toward B at x 1200 with no1secSpeed, the same pattern for every
            // place.
            if (horseNo1.transform.position.x > EndMIN)
            {
                horseNo1.transform.position = Vector3.Lerp(horseNo1.transform.position, rSpeed_1B.transform.position, no1secSpeed * Time.deltaTime);
            }
            else
            {

                horseNo1.transform.position = Vector3.Lerp(horseNo1.transform.position, rSpeed_1A.transform.position, secRun[0] * Time.deltaTime);
            }
        
            if (horseNo2.transform.position.x > EndMIN)
            {
                horseNo2.transform.position = Vector3.Lerp(horseNo2.transform.position, rSpeed_2B.transform.position, no2secSpeed * Time.deltaTime);
            }
            else
            {

                horseNo2.transform.position = Vector3.Lerp(horseNo2.transform.position, rSpeed_2A.transform.position, secRun[1] * Time.deltaTime);
            }

            if (horseNo3.transform.position.x > EndMIN)
            {
                horseNo3.transform.position = Vector3.Lerp(horseNo3.transform.position, rSpeed_3B.transform.position, no3secSpeed * Time.deltaTime);
            }
            else
            {

                horseNo3.transform.position = Vector3.Lerp(horseNo3.transform.position, rSpeed_3A.transform.position, secRun[2] * Time.deltaTime);
            }

            if (horseNo4.transform.position.x > EndMIN)
            {
                horseNo4.transform.position = Vector3.Lerp(horseNo4.transform.position, rSpeed_4B.transform.position, no4secSpeed * Time.deltaTime);
            }
            else
            {

                horseNo4.transform.position = Vector3.Lerp(horseNo4.transform.position, rSpeed_4A.transform.position, secRun[3] * Time.deltaTime);
            }

            if (horseNo5.transform.position.x > EndMIN)
            {
                horseNo5.transform.position = Vector3.Lerp(horseNo5.transform.position, rSpeed_5B.transform.position, no5secSpeed * Time.deltaTime);
            }
            else
            {

                horseNo5.transform.position = Vector3.Lerp(horseNo5.transform.position, rSpeed_5A.transform.position, secRun[4] * Time.deltaTime);
            }

            if (horseNo6.transform.position.x > EndMIN)
            {
                horseNo6.transform.position = Vector3.Lerp(horseNo6.transform.position, rSpeed_6B.transform.position, no6secSpeed * Time.deltaTime);
            }
            else
            {

                horseNo6.transform.position = Vector3.Lerp(horseNo6.transform.position, rSpeed_6A.transform.position, secRun[5] * Time.deltaTime);
            }

            if (horseNo7.transform.position.x > EndMIN)
            {
                horseNo7.transform.position = Vector3.Lerp(horseNo7.transform.position, rSpeed_7B.transform.position, no7secSpeed * Time.deltaTime);
            }
            else
            {

                horseNo7.transform.position = Vector3.Lerp(horseNo7.transform.position, rSpeed_7A.transform.position, secRun[6] * Time.deltaTime);
            }

            if (horseNo8.transform.position.x > EndMIN)
            {
                horseNo8.transform.position = Vector3.Lerp(horseNo8.transform.position, rSpeed_8B.transform.position, no8secSpeed * Time.deltaTime);
            }
            else
            {

                horseNo8.transform.position = Vector3.Lerp(horseNo8.transform.position, rSpeed_8A.transform.position, secRun[7] * Time.deltaTime);
            }

            if (horseNo1.transform.position.x >= fanilEnd)
                print("第一名過終點");
            if (horseNo2.transform.position.x >= fanilEnd)
                print("第二名過終點");
        
        
            // The 255..260 window triggers the speed-up call once a race, on the first physics
            // step the cube spends inside it.
            if (carEndCube.transform.position.x > 255f)
            {
                if (carEndCube.transform.position.x < 260f && !isPlayTalkSpeed)
                {
                    Debug.Log("x>255  &x<260");
                    talkSpeed();
                    isPlayTalkSpeed = true;

                }

            }


            // Fires once a race, when the place-0 runner passes 500; numList[0]+1 turns its
            // 0-based slot into the 1-based number in the clip name.
            if (horseNo1.transform.position.x > 500f && !isPlayTalkWin)
            {
                MasterAudio.PlaySoundAndForget("09_Champion_0" + (numList[0]+1) + "_");
                isPlayTalkWin = true;

            }


        // Ends the race; the cube is put back to x 0 so this check does not fire again before the
        // next start.
        if (carEndCube.transform.position.x >= 505f)
        {

            // Restores the camera parent set in awakePower before the runners are hidden.
            _GameCamera.transform.SetParent(playCollenter.transform);
            carEndCube.transform.position = new Vector3(0, carEndCube.transform.position.y, carEndCube.transform.position.z);
            PlayOver();

        }

    }

    /// <summary>
    /// Switches every animator to the running state; PlayOver reverses this.
    /// </summary>
    void AnimRun()
    {
        for (int i = 0; i < this.anim.Length; i++)
        {
            this.anim[i].SetBool("SpeedRun",true);
            this.anim[i].SetBool("Idle01", false);
            
        }


    }
    /// <summary>
    /// Plays the speed-up clip for the runner slot holding place 0. Slot i picks clip number i + 1,
    /// so num[3] == 0 plays 05_SpeedUp_04_. A clip plays for each slot whose num value is 0.
    /// </summary>
    public void talkSpeed()
    {
        for (int i = 0; i < num.Length; i++)
        {
            if (num[i] == 0)
            {

                int idx = i;

                switch (idx)
                {
                    case 0:
                        MasterAudio.PlaySoundAndForget("05_SpeedUp_01_");
                        break;
                    case 1:
                        MasterAudio.PlaySoundAndForget("05_SpeedUp_02_");

                        break;
                    case 2:
                        MasterAudio.PlaySoundAndForget("05_SpeedUp_03_");
                        break;
                    case 3:
                        MasterAudio.PlaySoundAndForget("05_SpeedUp_04_");

                        break;
                    case 4:
                        MasterAudio.PlaySoundAndForget("05_SpeedUp_05_");
                        break;
                    case 5:
                        MasterAudio.PlaySoundAndForget("05_SpeedUp_06_");

                        break;
                    case 6:
                        MasterAudio.PlaySoundAndForget("05_SpeedUp_07_");
                        break;
                    case 7:
                        MasterAudio.PlaySoundAndForget("05_SpeedUp_08_");

                        break;

                }
                Debug.Log("ssssssssssssssssssssssssssssssssssssss" + idx);
            }
        }
    }
    void takepic()
    {

    }
    /// <summary>
    /// Shows results, resets every runner to x 0 and idle, hides them, and stops movement. Each
    /// runner's animator i and its second animator i + 8 go back to idle, as AnimRun set all
    /// sixteen running.
    /// </summary>
    void PlayOver()
    {
        awardsResultsPanpal.SetActive(true);

        State.instance.winshowthis(true);


        for (int i = 0; i < playNum.Length; i++)
        {
            playNum[i].transform.position = new Vector3(0, playNum[i].transform.position.y, playNum[i].transform.position.z);

            this.anim[i].SetBool("SpeedRun", false);
            this.anim[i].SetBool("Idle01",true);
            this.anim[i + 8].SetBool("SpeedRun", false);
            this.anim[i + 8].SetBool("Idle01", true);
            playNum[i].SetActive(false);
        }
        go = false;
        // Started by name on State's component, so GExample must be a coroutine of that class; the
        // name is checked only at run time.
        State.instance.StartCoroutine("GExample");

    }

}
