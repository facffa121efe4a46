/*
 * Sizes a bar from a height fraction reported by the Android activity and moves it with a content
 * panel's vertical scroll, within limits based on a 1920-unit reference height. SaveOffset stores
 * the bar's top-edge position as a fraction of that height, and SetDoNotRemindFlag turns off the
 * setup screen.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(RawImage))]
public class DraggableObject : MonoBehaviour
{
    public RectTransform ScrollRect;
    public RectTransform ScrollContent;
    RectTransform HoloBar;
    float _previousOffset = 0;
    float _offsetMin;
    float _offsetMax = -1920f;
    AndroidJavaObject _unityActivity;

    public GameObject HoloBackGround;
    public GameObject TextObj;
    void Start()
    {
        HoloBar = gameObject.GetComponent<RectTransform>();

        float barHeight = HoloBar.sizeDelta.y / 1920;

        // Calls a static getRelativeBarHeight method on an app-specific Android class with the
        // current activity; its result replaces the size-based estimate.
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        _unityActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

        AndroidJavaClass videoActivityClass = new AndroidJavaClass("be.renroro.cosmiclibrary.VideoActivity");
        barHeight = videoActivityClass.CallStatic<float>("getRelativeBarHeight", _unityActivity);
        // The aspect ratio is kept: a fraction of 0.25 gives a height of 480, so an 800 by 200 bar
        // becomes 1920 by 480.
        float aspectRatio = HoloBar.sizeDelta.x / HoloBar.sizeDelta.y;
        float newHeight = 1920 * barHeight;
        float newWidth = aspectRatio * newHeight;
        HoloBar.sizeDelta = new Vector2(newWidth, newHeight);
        HoloBackGround.GetComponent<RectTransform>().sizeDelta = new Vector2(newWidth, newHeight);

        // The width cap applies only to the bar, after the background has already been sized.
        if (HoloBar.sizeDelta.x >= 1000.0f)
        {
            HoloBar.sizeDelta = new Vector2(1000.0f, GetComponent<RectTransform>().sizeDelta.y);
        }
        _previousOffset = ScrollContent.localPosition.y;
        // These are limits for the bar's centre: the upper one keeps the top edge at or below the
        // scroll area's anchorMax line, and the lower one keeps half a bar above -1920.
        _offsetMin = -(1 - ScrollRect.anchorMax.y) * 1920 - HoloBar.sizeDelta.y / 2;
        _offsetMax = -1920 + (HoloBar.sizeDelta.y / 2);
	}
	
	// Update is called once per frame
	void Update () {
        float scrollOffset = ScrollContent.localPosition.y;
        // The bar moves by the same amount the content moved since the last frame and is then
        // clamped to the limits.
        float delta = scrollOffset - _previousOffset ;
        _previousOffset = scrollOffset;
        float newPosition = HoloBar.anchoredPosition.y + delta;
        if (newPosition > _offsetMin)
        {
            newPosition = _offsetMin;
        }
        if (newPosition < _offsetMax)
        {
            newPosition = _offsetMax;
        }
        HoloBar.anchoredPosition = new Vector2(HoloBar.anchoredPosition.x, newPosition);
        TextObj.GetComponent<RectTransform>().anchoredPosition = new Vector2(HoloBar.anchoredPosition.x, newPosition);
    }

    public void SaveOffset()
    {
        // Gives the top edge's distance from the top as a fraction of 1920: y = -600 with height
        // 300 gives (600 - 150) / 1920 ≈ 0.234.
        float topOffset = ((Mathf.Abs(HoloBar.anchoredPosition.y) - HoloBar.sizeDelta.y / 2) / 1920f);
        Debug.Log("Relative offset " + topOffset );

        ApplicationModel.Instance.SaveVideoOffset(topOffset);
    }

    public void SetDoNotRemindFlag()
    {
        ApplicationModel.Instance.SetDisplaySetupScreenFlag(false);
    }
}
