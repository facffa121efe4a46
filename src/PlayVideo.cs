/*
 * Hands video playback to a native Android activity, then leaves the video scene. Start picks a
 * file from ApplicationModel.videoIndex: a positive index gets that shell's video name, 0 gives
 * instructions.mp4 and a negative index gives instructionsar.mp4. It passes the Unity activity, a
 * start offset, the name and IS_SPLIT_APK to VideoActivity's static Call, then calls
 * CloseVideoScene. VideoIsDoneCall raises a static flag that Update turns into another close.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


/// <summary>
/// CloseVideoScene navigates through this NextSceneAction, so Unity adds one whenever this
/// component is added.
/// </summary>
[RequireComponent(typeof (NextSceneAction))]
public class PlayVideo : MonoBehaviour
{
    private int videoIndex;

    /// <summary>
    /// The flag is static so the static VideoIsDoneCall can set it. Update clears it after closing,
    /// so each call causes one close.
    /// </summary>
    public static bool IsVideoDone = false;

    private NextSceneAction sceneAction;

    private static void VideoPlayer_PlayVideo(string url, bool fullscreen)
    {
    }

    private static void VideoPlayer_PauseVideo()
    {
    }

    private static void VideoPlayer_ResumeVideo()
    {
    }

    // Use this for initialization
    void Start()
    {
        sceneAction = gameObject.GetComponent<NextSceneAction>();

        int videoIndex = ApplicationModel.videoIndex;
        string videoName;

        //shell
        if (videoIndex > 0)
        {
            videoName = ApplicationModel.Instance.GetShellVideoName(ApplicationModel.videoIndex) + ".mp4";
        }
        //sound setup
        else
        {
            Screen.autorotateToLandscapeLeft = true;
            Screen.autorotateToLandscapeRight = true;
            Screen.autorotateToPortrait = true;
            Screen.autorotateToPortraitUpsideDown = true;
            Screen.orientation = ScreenOrientation.AutoRotation;

            if (videoIndex == 0)
            //sound setup tutorial
            {
                videoName = "instructions.mp4";
            }
            else
            {
                videoName = "instructionsar.mp4";
            }
        }

        AndroidJavaClass unityPlayerCls = new AndroidJavaClass("com.unity3d.player.UnityPlayer");

        AndroidJavaObject activity =
            unityPlayerCls.GetStatic<AndroidJavaObject>("currentActivity");

        AndroidJavaClass activityCls = null;
        // Index 0 always starts at offset 0; any other index, negatives included, asks
        // ApplicationModel for the offset.
        if (ApplicationModel.videoIndex == 0)
        {
            activityCls = new AndroidJavaClass("be.renroro.cosmiclibrary.VideoActivity");
            activityCls.CallStatic("Call", new object[] { activity, 0f, videoName, ApplicationModel.IS_SPLIT_APK });
        }
        else
        {
            activityCls = new AndroidJavaClass("be.renroro.cosmiclibrary.VideoActivity");
            activityCls.CallStatic("Call", new object[] { activity, ApplicationModel.Instance.GetVideoOffset(), videoName, ApplicationModel.IS_SPLIT_APK });
        }

        CloseVideoScene();
    }

    public static void VideoIsDoneCall()
    {
        IsVideoDone = true;
    }

    // Update is called once per frame
    public void Update()
    {
        if (IsVideoDone)
        {
            CloseVideoScene();
            IsVideoDone = false;
        }
    }

    public void CloseVideoScene()
    {
        Screen.autorotateToLandscapeLeft = false;
        Screen.autorotateToLandscapeRight = false;
        Screen.autorotateToPortrait = false;
        Screen.autorotateToPortraitUpsideDown = false;
        Screen.orientation = ScreenOrientation.AutoRotation;
        Screen.orientation = ScreenOrientation.Portrait;

        // Zero or negative indices return to techinstructions_scene and positive ones to
        // collection_scene. Both paths reset videoIndex to 0.
        if (ApplicationModel.videoIndex <= 0)
        {
            //sound setup tutorial
            ApplicationModel.videoIndex = 0;
            sceneAction.GoToScene("techinstructions_scene");
        }
        else
        {
            ApplicationModel.videoIndex = 0;
            //back to shell scan
            sceneAction.GoToScene("collection_scene");
        }
    }
}
