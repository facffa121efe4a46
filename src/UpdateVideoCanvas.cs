/*
 * Logs each size change of this UI rect, such as on rotation. It calls the rotation hook only when
 * videoIndex is 0 or below, the instruction videos, and shell videos skip it.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class UpdateVideoCanvas : UIBehaviour {

    private static void VideoPlayer_OnDeviceRotated()
    {
    }

    // Use this for initialization
    void Start () {
	
    }
	
    // Update is called once per frame
    void Update () {
	
    }

    protected override void OnRectTransformDimensionsChange()
    {
        Debug.Log("Orientation changed in Unity");
        base.OnRectTransformDimensionsChange();

        if (ApplicationModel.videoIndex > 0)
        {
            return;
        }

        VideoPlayer_OnDeviceRotated();
    }
}
