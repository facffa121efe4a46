/*
 * Sits on each image target. Start registers it with the TrackableBehaviour on the same object;
 * when the target is detected or tracked, OnShellFound is raised with the target's name.
 * ClearEvents drops every subscriber.
 */
using System;
using UnityEngine;
using Vuforia;

public class DefaultTrackableEventHandler : MonoBehaviour, ITrackableEventHandler
{
    public static event Action<string> OnShellFound;

    private TrackableBehaviour _trackableBehaviour;

    // Use this for initialization
    void Start()
    {
        _trackableBehaviour = GetComponent<TrackableBehaviour>();
        if (_trackableBehaviour)
        {
            _trackableBehaviour.RegisterTrackableEventHandler(this);
        }
    }

    public void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus)
    {
        if (newStatus == TrackableBehaviour.Status.DETECTED ||
            newStatus == TrackableBehaviour.Status.TRACKED ||
            newStatus == TrackableBehaviour.Status.EXTENDED_TRACKED)
        {
            if (OnShellFound != null)
            {
                OnShellFound(_trackableBehaviour.TrackableName);
            }
        }
    }

    public static void ClearEvents()
    {
        OnShellFound = null;
    }
}
