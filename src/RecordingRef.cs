/*
 * Records and replays a single Animator, driven by its x position: recording starts past x 20,
 * stops past x 70, and playback begins past x 100. The jug flags let each step fire once for the
 * component's lifetime. During playback, Update advances mTime at 0.2 of real time from
 * recorderStartTime and writes it to playbackTime until the recorded stop time.
 */
using UnityEngine;

/**
 *  这是一个录像回放示例
 *  
 *  你可以尝试调整 Animator 面板上 Recorder 的 Start Time 和 Stop Time 参数试试
 * 
 *  需要声明的是，录像回放的过程中，系统会通过改变脚本的更新速度，所以这个过程中角色动画上看起来是会变化的
 * 
 *  例如，StartTime 开始时间是：100  而 StopTime 的时间是： 200 那么代表的动画是从帧1 00 到 200 
 *  
 * */

public class RecordingRef : MonoBehaviour
{
    public static RecordingRef instance;
    public Animator animator;

    private bool mIsStartPlayback;
    private float mTime;

    private bool jug20=true;
    private bool jug70 = true;
    private bool jug100 = true;

    void Awake()
    {
        instance = this;
    }




    // Update is called once per frame
    void Update()
    {

        if (mIsStartPlayback)
        {
            // 通过更新时间来控制动画播放的帧
            mTime += (Time.deltaTime * 0.2f);

            // Once mTime reaches recorderStopTime the pose freezes on the last written frame,
            // while mIsStartPlayback stays true.
            if (animator.recorderStopTime > mTime)
            {
               animator.playbackTime = mTime;        // 通过改变回放时间设置动画的当前帧
                Debug.Log("animator.playbackTime: " + animator.playbackTime);
            }
        }
        else
        {

            Debug.Log("animator.recorderStartTime " + animator.recorderStartTime);
           Debug.Log("animator.recorderStopTime: " + animator.recorderStopTime);
        }


        // The three thresholds are checked in order every frame, so a jump past several of them in
        // one frame runs all those steps in that frame.
        if (animator.transform.position.x > 20f && jug20)
        {
            Debug.Log("animator.recorderStart !!");

            animator.StartRecording(0);

            jug20 = false;
        }

            Debug.Log("animator.recorderStartTime " + animator.recorderStartTime);

            if (animator.transform.position.x > 70f && jug70)
            {
                Debug.Log("animator.recorderStop ~~~~~");

                animator.StopRecording();
                jug70 = false;
            }

        if (animator.transform.position.x > 100f && jug100)
        {
            StartPlayback();
            Debug.Log("超過100");
            jug100 = false;
        }

        

    }



    [ContextMenu("StartRecording")]
    public void StartRecording()
    {
        animator.StartRecording(0);
    }

    [ContextMenu("StopRecording")]
    public void StopRecording()
    {
        animator.StopRecording();
    }

    [ContextMenu("StartPlayback")]
    public void StartPlayback()
    {
        animator.StartPlayback();
        // Playback starts at the recorded start time, not at zero; at 60 fps each frame then adds
        // about 0.0167 × 0.2 ≈ 0.0033 s.
        mTime = animator.recorderStartTime;
        mIsStartPlayback = true;
    }

    [ContextMenu("StopPlayback")]
    public void StopPlayback()
    {
        animator.StopPlayback();
        mIsStartPlayback = false;
    }

}
