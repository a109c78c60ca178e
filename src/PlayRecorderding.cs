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

public class PlayRecorderding : MonoBehaviour
{

    /// <summary>
    /// Last instance to run Awake wins; only one should exist in the scene.
    /// </summary>
    public static PlayRecorderding instance;
    public Animator playjoy;
    public Animator horse;

    private bool mIsStartPlayback;
    private float mTime;

    // Use this for initialization
    void Awake () {

        instance = this;

    }

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if(mIsStartPlayback)
		{
			// 通过更新时间来控制动画播放的帧
			mTime += Time.deltaTime;
			
			// recorderStopTime caps playback; once mTime passes it the frame is no longer advanced
			// but mIsStartPlayback stays true.
			if(playjoy.recorderStopTime > mTime)
			{
				playjoy.playbackTime = mTime;        // 通过改变回放时间设置动画的当前帧
                horse.playbackTime = mTime;
                Debug.Log("animator.playbackTime: " + playjoy.playbackTime);
			}

		}else{

            Debug.Log("animator.recorderStartTime " + playjoy.recorderStartTime);
            Debug.Log("animator.recorderStopTime: " + playjoy.recorderStopTime);

		}
	
	}

    public void StartRecording()
    {
        // Both animators record from the same call, so one mTime drives matching frames on rider
        // and horse.
        playjoy.StartRecording(0);
        horse.StartRecording(0);
    }

    [ContextMenu("StopRecording")]
    public void StopRecording()
    {
        playjoy.StopRecording();
        horse.StopRecording();
    }

    [ContextMenu("StartPlayback")]
    public void Playback()
    {
        playjoy.StartPlayback();

        horse.StartPlayback();
        // Playback begins at the recorded start rather than 0, so the first frame shown is the
        // first recorded one.
        mTime = playjoy.recorderStartTime;



        mIsStartPlayback = true;

    }

}
