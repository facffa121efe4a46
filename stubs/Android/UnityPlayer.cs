/*
 * Stand-in for the phone's Java player class, reached through AndroidJavaClass: the current
 * activity.
 */
using UnityEngine;

namespace com.unity3d.player
{
    public class UnityPlayer
    {
        public static AndroidJavaObject currentActivity = new AndroidJavaObject();
    }
}
