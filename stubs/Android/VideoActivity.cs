/*
 * Stand-in for the phone's video activity, reached through AndroidJavaClass: the bar height from
 * the setting BAR_HEIGHT_FRACTION (default 0.25), and a log of the video it would play.
 */
using System;
using System.Globalization;
using UnityEngine;

namespace be.renroro.cosmiclibrary
{
    public class VideoActivity
    {
        // The phone's bar height as a fraction of the screen.
        public static float getRelativeBarHeight(AndroidJavaObject activity)
        {
            string setting = Environment.GetEnvironmentVariable("BAR_HEIGHT_FRACTION");
            return string.IsNullOrEmpty(setting) ? 0.25f : float.Parse(setting, CultureInfo.InvariantCulture);
        }

        public static void Call(AndroidJavaObject activity, float offset, string videoName, bool isSplitApk)
        {
            Debug.Log(FormattableString.Invariant($"VideoActivity plays {videoName} from offset {offset} (split apk {isSplitApk})"));
        }
    }
}
