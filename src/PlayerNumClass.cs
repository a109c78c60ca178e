/*
 * Runs an eight-horse race and its slow-motion finish replay from one static instance that the
 * trigger scripts reach through instance. starrunfun sets the race up: it randomizes the animation
 * speeds, copies the order in NewBet.pnum into num and numList, and maps the horseNo1 to horseNo8
 * slots onto playclub animators in awakePower. It then sets go, so Update calls runStart every
 * frame. runStart feeds each slot's addspeed, tracks the leader and the trailer, re-parents the
 * camera and marker objects, and plays voice lines as carEndCube passes set distances. RecTrigger
 * starts recording, OverTrigger starts playback and timeOverToPlayOver, and PlayOver ends the
 * race.
 */
using UnityEngine;
using System.Collections;
using DarkTonic.MasterAudio;
using System.Collections.Generic;

public class PlayerNumClass : MonoBehaviour {


    /// <summary>
    /// Assigned in Awake; OverTrigger, RecTrigger and PX_HR_Animator all read it.
    /// </summary>
    public static PlayerNumClass instance;

    //V-man語音
    public bool isPlayTalk06_Speed;
    /// <summary>
    /// Once-per-race guards for voice lines, all cleared in randStartSpeed: 04, 05 and 06 are set
    /// in runStart, 09 in talkSpeed_09_Win and 03 in talkSpeed_03_Speed.
    /// </summary>
    public bool isPlayTalk04_Speed;
    public bool isPlayTalk05_Speed;
    public bool isPlayTalk09_Speed;
    public bool isPlayTalk03_Speed;

    //抓所有的馬匹
    public Animator horseNo1, horseNo2, horseNo3, horseNo4, horseNo5, horseNo6, horseNo7, horseNo8;
    //初始動畫
    private Animator horseNo1Init, horseNo2Init, horseNo3Init, horseNo4Init, horseNo5Init, horseNo6Init, horseNo7Init, horseNo8Init;
    //最前端的所有馬匹
    public Transform HeadHorse;
    //是否開啟相機的跟隨
    public bool Reccamera;

    /// <summary>
    /// Recomputed every runStart frame as the playNum entry with the smallest x.
    /// </summary>
    public Transform lastnumTransform;          //為了看最後一匹馬（遊戲結束關掉）

    /// <summary>
    /// Re-parented to horseNo8 every runStart frame; PlayOver moves it back to x = -5.
    /// </summary>
    public GameObject lastnum;

    /// <summary>
    /// Parented in runStart to horseNo1, horseNo2 and horseNo6; the trigger scripts check for
    /// colliders named no_01 and no_02.
    /// </summary>
    public GameObject no_01;
    public GameObject no_02;
    public GameObject no_06;
    private bool xbig;

    /// <summary>
    /// Its x, not any horse's, opens the windows for the 05 and 06 voice lines in runStart.
    /// </summary>
    public GameObject carEndCube;               //80比賽加速

    //結算圖
    public GameObject awardsResultsPanpal;
    //遊戲相機
    public GameObject _GameCamera;
    //最後相機
    public GameObject CameraFinal;
    //相機放置列
    public GameObject playCollenter;

    //八匹馬的速度
    public float SpeedNo1;  public float speedno1_Addspeed;
    /// <summary>
    /// SpeedNoN is a horse's addspeed once it is past AddSpeedGo; speednoN_Addspeed is its random
    /// factor, used before that point and as the input to rangSpeed.
    /// </summary>
    public float SpeedNo2;  public float speedno2_Addspeed;
    public float SpeedNo3;  public float speedno3_Addspeed;
    public float SpeedNo4;  public float speedno4_Addspeed;
    public float SpeedNo5;  public float speedno5_Addspeed;
    public float SpeedNo6;  public float speedno6_Addspeed;
    public float SpeedNo7;  public float speedno7_Addspeed;
    public float SpeedNo8;  public float speedno8_Addspeed;

    public int fanilEnd;                        //結束路線
    private bool fanilEndBool;                  //==0

    /// <summary>
    /// x threshold at which runStart switches each horse from its random factor to its derived
    /// speed.
    /// </summary>
    public int AddSpeedGo;                      //開始路線

    public bool polight;                        //是否開啟夜間

    /// <summary>
    /// Set by starrunfun and cleared by PlayOver; while it is true, Update calls runStart every
    /// frame.
    /// </summary>
    public bool go;                             //是否開始遊戲

    public GameObject onOffPic;             //打開夜間night panel

    /// <summary>
    /// Read as two banks of eight: talkSpeed_06_Speed and PlayOver use anim[i] and anim[i + 8] for
    /// i from 0 to 7, so the array needs at least 16 entries.
    /// </summary>
    public Animator[] anim = new Animator[16];                //動畫集合(馬匹動畫)

    public Vector3 road1 = new Vector3(800, 0, 0);                  //路線位置

    /// <summary>
    /// Runners scanned for leader and trailer; entry i is announced as number i + 1 in the voice
    /// clips.
    /// </summary>
    public GameObject[] playNum = new GameObject[8];                    //玩家選擇（號碼選擇）

    /// <summary>
    /// Filled from NewBet.pnum in starrunfun; num[x] chooses which horseNo slot playclub[x] fills
    /// in awakePower.
    /// </summary>
    private int[] num = new int[8];          //輸出所有玩家號碼（從前端到後端）

    /// <summary>
    /// Inverse of num: numList[num[i]] = i. So numList[0] is the playclub index placed in slot
    /// horseNo1, and talkSpeed_09_Win announces it plus one.
    /// </summary>
    private int[] numList = new int[8];          //輸出玩家號碼（玩家選的號碼 --》對應實際先生選的名次）

    public Animator[] playclub = new Animator[8];      //遊戲比賽者（八隻馬）

    public bool changAnimSpeedRun;              //是否修改馬匹動畫速度

    /// <summary>
    /// One-shot flag: the next Update sets start on every playclub animator and then clears it.
    /// </summary>
    public bool sstart;                         //開始遊戲

	private int[] arr=new int[8]; 

	/// <summary>
	/// True between StartPlayback and StopPlayback; while it is true, Update advances mTime and
	/// scrubs the eight slots.
	/// </summary>
	public bool mIsStartPlayback;

	/// <summary>
	/// Shared playback clock, advancing at 0.15 of real time and reset only in starrunfun.
	/// </summary>
	private float mTime;


    /// <summary>
    /// RecTrigger clears jug470 after it starts recording, and starrunfun sets it again. jug520 is
    /// re-armed while carEndCube is between x 255 and 260, and OverTrigger clears it after the
    /// winner call.
    /// </summary>
    public bool jug470=true;
    public bool jug500=true;
    public bool jug520 = true;

    /// <summary>
    /// Shown by OverTrigger when the replay begins; hidden in Awake and in PlayOver.
    /// </summary>
    public GameObject recrec;
	public GameObject recAnim;
	public float timeclose;

    public bool Stop;						//不要重複觸發到最後一匹馬

    public GameObject cameraFlashFx01;
    public GameObject cameraFlashFx02;


    /// <summary>
    /// Written by timeOverToPlayOver: 3, then 3, 2, 1 and 0, one second apart.
    /// </summary>
    public int timePlayOver;
    /// <summary>
    /// Shown on every runStart frame and hidden in PlayOver.
    /// </summary>
    public GameObject overend;

    // Use this for initialization
    void Awake () {


        // CameraFinal, recrec and recAnim must be assigned in the Inspector, since Awake calls
        // SetActive on them.
        instance = this;

        sstart=false;

        Stop=false;

        mIsStartPlayback=false;

        CameraFinal.SetActive(false);

		recrec.SetActive(false);
		recAnim.SetActive (false);

    }

    void Start()
    {
        cameraFlashFx01.SetActive(false);
        cameraFlashFx02.SetActive(false);
    }

	//隨機速度
	public void randStartSpeed()
	{
		// Clearing these re-arms every once-per-race voice line for the next race.
		isPlayTalk06_Speed = false;				//速度加快一遍
		isPlayTalk04_Speed = false;				//報第一名
		isPlayTalk05_Speed = false;				//200報速度
		isPlayTalk09_Speed = false;				//有抵達最終點
		isPlayTalk03_Speed = false;				//結算圖

		// Each horse draws its own factor uniformly from the same narrow band around 1. The factor
		// is used directly as addspeed before AddSpeedGo and feeds rangSpeed.
		speedno1_Addspeed=Random.Range(0.97222f,1.02777f);
		speedno2_Addspeed=Random.Range(0.97222f,1.02777f);
		speedno3_Addspeed=Random.Range(0.97222f,1.02777f);
		speedno4_Addspeed=Random.Range(0.97222f,1.02777f);
		speedno5_Addspeed=Random.Range(0.97222f,1.02777f);
		speedno6_Addspeed=Random.Range(0.97222f,1.02777f);
		speedno7_Addspeed=Random.Range(0.97222f,1.02777f);
		speedno8_Addspeed=Random.Range(0.97222f,1.02777f);

		rangSpeed();
	}

	//旅遊速度
	private void rangSpeed()
	{
		// Example with speedno1_Addspeed = 1: A = 250/18 ≈ 13.889, B = 29.65 − 13.889 ≈ 15.761, C
		// = 290/15.761 ≈ 18.40, so SpeedNo1 ≈ 18.40/18 + 0.022 ≈ 1.044. A larger factor shrinks A,
		// grows B and lowers the result, so the later speed moves against the early factor.
		float NO1_gasA = 250.0f/(18.0f*speedno1_Addspeed);
		float NO1_gasB = 29.65f-NO1_gasA;
		float NO1_gasC = 290.0f/NO1_gasB;
		SpeedNo1 = NO1_gasC/18.0f+0.022f;

		float NO2_gasA = 250.0f/(18.0f*speedno2_Addspeed);
		float NO2_gasB = 29.75f-NO2_gasA;
		float NO2_gasC = 290.0f/NO2_gasB;
		SpeedNo2 = NO2_gasC/18.0f+0.014f;

		float NO3_gasA = 250.0f/(18.0f*speedno3_Addspeed);
		float NO3_gasB = 29.85f-NO3_gasA;
		float NO3_gasC = 290.0f/NO3_gasB;
		SpeedNo3 = NO3_gasC/18.0f+0.003f;

		float NO4_gasA = 250.0f/(18.0f*speedno4_Addspeed);
		float NO4_gasB = 29.95f-NO4_gasA;
		float NO4_gasC = 290.0f/NO4_gasB;
		SpeedNo4 = NO4_gasC/18.0f;

		float NO5_gasA = 250.0f/(18.0f*speedno5_Addspeed);
		float NO5_gasB = 30.05f-NO5_gasA;
		float NO5_gasC = 290.0f/NO5_gasB;
		SpeedNo5 = NO5_gasC/18.0f;

		float NO6_gasA = 250.0f/(18.0f*speedno6_Addspeed);
		float NO6_gasB = 30.15f-NO6_gasA;
		float NO6_gasC = 290.0f/NO6_gasB;
		SpeedNo6 = NO6_gasC/18.0f;

		float NO7_gasA = 250.0f/(18.0f*speedno7_Addspeed);
		float NO7_gasB = 30.25f-NO7_gasA;
		float NO7_gasC = 290.0f/NO7_gasB;
		SpeedNo7 = NO7_gasC/18.0f;

		// Horses differ only in the constant B subtracts from, 29.65 rising by 0.1 to 30.35, and
		// in the small bonus for horses 1 to 3. With a factor of 1, horse 8 gets 290/16.461/18 ≈
		// 0.979, against 1.044 for horse 1.
		float NO8_gasA = 250.0f/(18.0f*speedno8_Addspeed);
		float NO8_gasB = 30.35f-NO8_gasA;
		float NO8_gasC = 290.0f/NO8_gasB;
		SpeedNo8 = NO8_gasC/18.0f;
	}

    // Update is called once per frame
    void Update () {

		// runStart dereferences horseNo1 to horseNo8, so go must become true only after awakePower
		// has filled them, as starrunfun does.
		if(go)
		{
			runStart();			//遊戲可以開始啦~
		}

		if(sstart)
		{
            for (int x = 0; x < playclub.Length; x++)
            {
                playclub[x].SetBool("start", true);

            }
            sstart = false;
		}

	// horseNo1 stays null until the first awakePower, so scrubbing is skipped before any race has
	// been set up.
	if(horseNo1!=null)
	{
		if(mIsStartPlayback)
		{
			// 通过更新时间来控制动画播放的帧
			mTime += (Time.deltaTime*0.15f);
			
			// All eight slots share mTime and horseNo1's stop time. Past that time the pose stops
			// updating, but the flag stays set until StopPlayback. At 60 fps each frame adds about
			// 0.0167 × 0.15 ≈ 0.0025 s, so one recorded second takes about 6.7 real seconds.
			if(horseNo1.recorderStopTime > mTime)
			{
				horseNo1.playbackTime = mTime;        // 通过改变回放时间设置动画的当前帧
				horseNo2.playbackTime = mTime;
				horseNo3.playbackTime = mTime;
				horseNo4.playbackTime = mTime;
				horseNo5.playbackTime = mTime;
				horseNo6.playbackTime = mTime;
				horseNo7.playbackTime = mTime;
				horseNo8.playbackTime = mTime;
			}
		}
	}

	
	}

	/// <summary>
	/// Started by name from OverTrigger, so renaming it breaks that call. Each step waits one
	/// second and i runs 3, 2, 1, 0, so PlayOver comes about four seconds after the start.
	/// StopPlayback is called at 1 and again just before PlayOver.
	/// </summary>
	public IEnumerator timeOverToPlayOver()
	{
		timePlayOver = 3;                 //倒數3秒 把場景蓋住
		for (int i = timePlayOver; i >= 0; i--)
		{
			yield return new WaitForSeconds(1f);
			timePlayOver = i;
			if (timePlayOver == 1)
			{
				StopPlayback ();
			}
			if (timePlayOver == 0)
			{
				StopPlayback ();
				Debug.Log("防止停畫面先到~~~~~~~~~~~~~");
				PlayOver();
			}
		}
	}


	//遊戲開始
	public void starrunfun()
	{
		// Makes the next Update set start on every playclub animator.
		sstart=true;

        jug470 = true;
        jug500 = true;

        mTime=0;

		// On the first race the slots are still null; on later races this clears the recorder
		// times left on horseNo1's animator.
		if(horseNo1!=null)
		{
			horseNo1.recorderStartTime =0f;
            horseNo1.recorderStopTime=0;
			horseNo1.playbackTime =0f;
		}

		AnimRun ();			//對馬匹動畫進行隨機數
        
		// NewBet.pnum must hold the values 0 to 7 once each. The numList write indexes by value,
		// so a value outside 0–7 throws, and a duplicate leaves a stale numList entry. Example:
		// pnum starting {2, 0} gives num[0] = 2, numList[2] = 0 and numList[1] = 1.
		for (int i = 0; i < num.Length; i++) {
			
			num[i] = NewBet.pnum[i];
            numList[NewBet.pnum[i]] = i;
		}
	    
		// awakePower must run before go is set, because the next runStart reads the horseNo slots.
		awakePower ();
		go = true;
	}


	/// <summary>
	/// Every slot first defaults to playclub[0], so a slot number missing from num still refers to
	/// an animator. Then slot num[x] takes playclub[x], with 0 meaning horseNo1 and 7 meaning
	/// horseNo8; for example, num[3] = 0 makes horseNo1 = playclub[3].
	/// </summary>
	public void awakePower()
	{
		//動畫初始化
		horseNo1=playclub[0];
		horseNo2=playclub[0];
		horseNo3=playclub[0];
		horseNo4=playclub[0];
		horseNo5=playclub[0];
		horseNo6=playclub[0];
		horseNo7=playclub[0];
		horseNo8=playclub[0];

				for(int x=0; x<num.Length; x++)
				{
					if (num[x]==0)
					{
						horseNo1=playclub[x];
					}

					if (num[x]==1)
					{
						horseNo2=playclub[x];

					}

					if (num[x]==2)
					{
                        horseNo3=playclub[x];

					}

					if (num[x]==3)
					{
                        horseNo4=playclub[x];

					}

					if (num[x]==4)
					{
                        horseNo5=playclub[x];
					}

					if (num[x]==5)
					{
                        horseNo6=playclub[x];

					}

					if (num[x]==6)
					{
                        horseNo7=playclub[x];

					}

					if (num[x]==7)
					{
                        horseNo8=playclub[x];
					}
				}

	}

	//速度控制，遊戲開始條件==
	private void runStart()
	{
        Reccamera = true;       //開啟所有的相機的跟隨

        overend.SetActive(true);

        // Runs every frame, so each slot switches from its random factor to its rangSpeed value on
        // the first frame its x is past AddSpeedGo.
        if (horseNo1.transform.position.x > AddSpeedGo)
        {
            horseNo1.SetFloat("addspeed", SpeedNo1);

        }
        else
        {
            horseNo1.SetFloat("addspeed", speedno1_Addspeed);
        }
        if (horseNo2.transform.position.x > AddSpeedGo)
        {
            horseNo2.SetFloat("addspeed", SpeedNo2);
        }
        else
        {
            horseNo2.SetFloat("addspeed", speedno2_Addspeed);
        }
        if (horseNo3.transform.position.x > AddSpeedGo)
        {
            horseNo3.SetFloat("addspeed", SpeedNo3);
        }
        else
        {
            horseNo3.SetFloat("addspeed", speedno3_Addspeed);
        }
        if (horseNo4.transform.position.x > AddSpeedGo)
        {
            horseNo4.SetFloat("addspeed", SpeedNo4);
        }
        else
        {
            horseNo4.SetFloat("addspeed", speedno4_Addspeed);
        }
        if (horseNo5.transform.position.x > AddSpeedGo)
        {
            horseNo5.SetFloat("addspeed", SpeedNo5);
        }
        else
        {
            horseNo5.SetFloat("addspeed", speedno5_Addspeed);
        }
        if (horseNo6.transform.position.x > AddSpeedGo)
        {
            horseNo6.SetFloat("addspeed", SpeedNo6);
        }
        else
        {
            horseNo6.SetFloat("addspeed", speedno6_Addspeed);
        }
        if (horseNo7.transform.position.x > AddSpeedGo)
        {
            horseNo7.SetFloat("addspeed", SpeedNo7);
        }
        else
        {
            horseNo7.SetFloat("addspeed", speedno7_Addspeed);
        }
        if (horseNo8.transform.position.x > AddSpeedGo)
        {
            horseNo8.SetFloat("addspeed", SpeedNo8);
        }
        else
        {
            horseNo8.SetFloat("addspeed", speedno8_Addspeed);
        }


        // Leader and trailer are found afresh each frame, starting from entry 0. The comparisons
        // are strict, so on a tie the earlier entry is kept.
        HeadHorse = playNum[0].transform;

        lastnumTransform = playNum[0].transform;

            for (int x = 0; x < playNum.Length; x++)
            {
                if (HeadHorse.position.x < playNum[x].transform.position.x)
                {

                    HeadHorse = playNum[x].transform;

                    //第一名音效

                    if (HeadHorse.transform.position.x > 50f)
                    {
                        // This check sits inside the leader-update branch, so it only runs when an
                        // entry beats the running maximum during the scan. If playNum[0] leads
                        // while inside the 50–51 band, no call is made that frame.
                        if (HeadHorse.position.x < 51f && !isPlayTalk04_Speed)
                        {

                            talkSpeed_04_Speed();
                            isPlayTalk04_Speed = true;
                        }
                    }

                }

                if (lastnumTransform.transform.position.x > playNum[x].transform.position.x)
                {
                    lastnumTransform = playNum[x].transform;
                }
            }
        

        // Re-parenting every frame keeps the game camera on whichever runner leads, while the
        // markers stay on fixed slots; no_01 rides horseNo1, which both triggers watch for.
        if (Reccamera)
        {
            _GameCamera.transform.SetParent(HeadHorse);
            lastnum.transform.SetParent(horseNo8.transform);


            no_01.transform.SetParent(horseNo1.transform);
            no_02.transform.SetParent(horseNo2.transform);
            no_06.transform.SetParent(horseNo6.transform);
        }

        // The 5-unit windows keep these checks to a few frames. The flags then allow one play per
        // race, while jug520 is re-armed on every frame inside the first window.
        if (carEndCube.transform.position.x > 255f)
        {
            if (carEndCube.transform.position.x < 260f)
            {
                jug520 = true;
                if (!isPlayTalk05_Speed)
                {
                    talkSpeed_05_Speed();
                    isPlayTalk05_Speed = true;
                }
            }
        }

        if (carEndCube.transform.position.x > 360f)
        {
            if (carEndCube.transform.position.x < 365f)
            {
                if (!isPlayTalk06_Speed)
                {
                    talkSpeed_06_Speed();
                    isPlayTalk06_Speed = true;
                }
            
            }
        }


    }

	/// <summary>
	/// Starts only playclub[0], while RecTrigger starts all eight slots.
	/// </summary>
	[ContextMenu("StartRecording")]
	public void StartRecording()
	{
		playclub[0].StartRecording( 0 );
	}
	
	[ContextMenu("StopRecording")]
	public void StopRecording()
	{
		for(int x=0; x<playclub.Length; x++)
		{
			playclub[x].StopRecording();

		}
	}
	
	/// <summary>
	/// OverTrigger calls this after StopPlayback. It rewinds the eight slots to playbackTime 0,
	/// lets Update advance mTime, and drops every anim speedrun to 0.2; StopPlayback sets it back
	/// to 2.2.
	/// </summary>
	[ContextMenu("StartPlayback")]
	public void StartPlayback()
	{
		horseNo1.StartPlayback();
		horseNo2.StartPlayback();
		horseNo3.StartPlayback();
		horseNo4.StartPlayback();
		horseNo5.StartPlayback();
		horseNo6.StartPlayback();
		horseNo7.StartPlayback();
		horseNo8.StartPlayback();

        horseNo1.playbackTime = 0;
        horseNo2.playbackTime = 0;
        horseNo3.playbackTime = 0;
        horseNo4.playbackTime = 0;
        horseNo5.playbackTime = 0;
        horseNo6.playbackTime = 0;
        horseNo7.playbackTime = 0;
        horseNo8.playbackTime = 0;

        mIsStartPlayback = true;

		for(int i=0; i<anim.Length; i++)
			{
				anim[i].SetFloat("speedrun", 0.2f);
			}

	}

	
	[ContextMenu("StopPlayback")]
	public void StopPlayback()
	{
		// Clearing the flag first stops Update from writing playbackTime to animators that are
		// leaving playback.
		mIsStartPlayback = false;
		horseNo1.StopPlayback();
		horseNo2.StopPlayback();
		horseNo3.StopPlayback();
		horseNo4.StopPlayback();
		horseNo5.StopPlayback();
		horseNo6.StopPlayback();
		horseNo7.StopPlayback();
		horseNo8.StopPlayback();

        for (int i = 0; i < anim.Length; i++)
        {
            anim[i].SetFloat("speedrun", 2.2f);
        }

	}

	public void AnimRun()
	{
	
		// Every anim entry gets its own speedrun between 1.9 and 2.2, so the leg cycles drift
		// apart from the start.
		for(int x=0; x<this.anim.Length; x++)
		{
			anim[x].SetBool("SpeedRun",true);
			anim[x].SetBool("Idle01",false);
            anim[x].SetFloat("speedrun", Random.Range(1.9f, 2.2f));
		}
	}


    /// <summary>
    /// 概述的音速語音
    /// </summary>

    //玩家語音第一名
    public void talkSpeed_04_Speed()
    {
        // The clip name carries the current leader's playNum index plus one; with HeadHorse =
        // playNum[2] it plays "04_Fast_03_". If nothing matches, nothing plays.
        for (int i = 0; i < num.Length; i++)
        {
            if (HeadHorse == playNum[i].transform)
            {
                MasterAudio.PlaySoundAndForget("04_Fast_0" + (i + 1) + "_");
            }
        }
    }

    public void talkSpeed_05_Speed()
    {
        for (int i = 0; i < num.Length; i++)
        {
            // Plays the 06_Speed clip for the current leader, numbered the same way as in
            // talkSpeed_04_Speed.
            if (HeadHorse == playNum[i].transform)
            {
                MasterAudio.PlaySoundAndForget("06_Speed_0" + (i + 1) + "_");
            }
        }
    }

    public void talkSpeed_06_Speed()
    {

        for(int i=0; i<this.anim.Length; i++)
        {
            anim[i].SetFloat("speedrun", Random.Range(2.1f, 2.4f));
        }



        for (int i = 0; i < num.Length; i++)
        {
            // Announces, as index plus one, the playclub index that fills slot horseNo1. Each pass
            // also sets speedrun to 2.5 on anim[i] and 2.6 on anim[i + 8].
            if (num[i] == 0)
            {
                MasterAudio.PlaySoundAndForget("05_SpeedUp_0" + (i + 1) + "_");
            }

            anim[i].SetFloat("speedrun",2.5f);
            anim[i + 8].SetFloat("speedrun", 2.6f);
        }
    }

    public void talkSpeed_09_Win()
    {
        for (int i = 0; i < num.Length; i++)
        {
            // The HeadHorse match only gates the call. The clip number comes from numList[0] + 1,
            // and isPlayTalk09_Speed limits it to one play per race.
            if (HeadHorse == playNum[i].transform && !isPlayTalk09_Speed)
            {
                MasterAudio.PlaySoundAndForget("09_Champion_0" + (numList[0] + 1).ToString() + "_");
                isPlayTalk09_Speed = true;
            }
        }
    }

    public void talkSpeed_03_Speed()
    {
        MasterAudio.PlaySoundAndForget("03_02_GameStop");
        isPlayTalk03_Speed = true;
    }

    //結果結算
    public void PlayOver()
    {

        cameraFlashFx01.SetActive(false);
        cameraFlashFx02.SetActive(false);

        // Reached from the last step of timeOverToPlayOver, after the replay has stopped.
        awardsResultsPanpal.SetActive(true);

        overend.SetActive(false);

        State.instance.winshowthis(true);

		// Each runner is moved to x = 0 and both anim banks go idle before it is hidden; clearing
		// go afterwards stops runStart.
		for(int x=0; x<playNum.Length; x++)
		{
			playNum[x].transform.position = new Vector3 (0,playNum[x].transform.position.y,playNum[x].transform.position.z);


			this.anim[x].SetBool("SpeedRun",false);
			this.anim[x].SetBool("Idle01",true);
			this.anim[x + 8].SetBool("SpeedRun",false);
			this.anim[x + 8].SetBool("Idle01",true);

			playNum[x].SetActive (false);
		}

		go = false;

        // Copies the eight result strings from NewBet into both the State and the FiveSocreWin
        // labels, so all three instances must exist when a race ends.
        State.instance.s1_horseOne.text = NewBet.instance.oneall;                           //第一名
        FiveSocreWin.instance.title01_5score01.text = NewBet.instance.oneall;               //五注
        State.instance.s1_horseTwo.text = NewBet.instance.twoall;
        FiveSocreWin.instance.title01_5score02.text = NewBet.instance.twoall;               //五注
        State.instance.s1_horseThree.text = NewBet.instance.threeall;
        FiveSocreWin.instance.title01_5score03.text = NewBet.instance.threeall;             //五注
        State.instance.s1_horseFour.text = NewBet.instance.fourall;
        FiveSocreWin.instance.title01_5score04.text = NewBet.instance.fourall;              //五注
        State.instance.s1_horseFive.text = NewBet.instance.fiveall;
        FiveSocreWin.instance.title01_5score05.text = NewBet.instance.fiveall;              //五注
        State.instance.s1_horseSix.text = NewBet.instance.sixall;
        FiveSocreWin.instance.title01_5score06.text = NewBet.instance.sixall;               //五注
        State.instance.s1_horseSeven.text = NewBet.instance.sevenall;
        FiveSocreWin.instance.title01_5score07.text = NewBet.instance.sevenall;             //五注
        State.instance.s1_horseEight.text = NewBet.instance.eightall;
        FiveSocreWin.instance.title01_5score08.text = NewBet.instance.eightall;         //第八名

        recrec.SetActive(false);
		recAnim.SetActive (false);
		// Sends the lastnum marker back behind the start; GExample is started on State by name.
		lastnum.transform.position = new Vector3(-5,0.5f,lastnum.transform.position.z);
        State.instance.StartCoroutine("GExample"); 
    }
}
