/*
 * Stand-in for the AR camera library: the camera's started and pause callbacks, its focus mode,
 * dataset files, image targets that the host sights or loses, and the abstract behaviours.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace Vuforia
{
    public class VuforiaBehaviour
    {
        private readonly List<Action> _started = new List<Action>();
        private readonly List<Action<bool>> _paused = new List<Action<bool>>();
        private bool _isStarted;

        public static readonly VuforiaBehaviour Instance = new VuforiaBehaviour();

        // Called at once when the camera has already started.
        public void RegisterVuforiaStartedCallback(Action callback)
        {
            _started.Add(callback);
            if (_isStarted)
            {
                callback();
            }
        }

        public void RegisterOnPauseCallback(Action<bool> callback)
        {
            _paused.Add(callback);
        }

        // For the host: the camera starts, or the app pauses or resumes. Callbacks of destroyed
        // objects are dropped.
        public void StartCamera()
        {
            _isStarted = true;
            _started.RemoveAll(c => c.Target is UnityEngine.Object o && !o);
            _started.ForEach(c => c());
        }

        public void SetPaused(bool paused)
        {
            _paused.RemoveAll(c => c.Target is UnityEngine.Object o && !o);
            _paused.ForEach(c => c(paused));
        }
    }

    public class CameraDevice
    {
        public enum FocusMode
        {
            FOCUS_MODE_NORMAL,
            FOCUS_MODE_TRIGGERAUTO,
            FOCUS_MODE_CONTINUOUSAUTO,
        }

        public static readonly CameraDevice Instance = new CameraDevice();

        public FocusMode Mode { get; private set; }

        // Every mode is taken; the last one is kept.
        public bool SetFocusMode(FocusMode mode)
        {
            Mode = mode;
            Debug.Log("Focus mode " + mode);
            return true;
        }
    }

    public static class VuforiaUnity
    {
        public enum StorageType
        {
            STORAGE_ABSOLUTE,
        }
    }

    public class DataSet
    {
        public static bool Exists(string path, VuforiaUnity.StorageType storageType)
        {
            return File.Exists(path);
        }
    }

    public interface ITrackableEventHandler
    {
        void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus);
    }

    public class TrackableBehaviour : MonoBehaviour
    {
        public enum Status
        {
            NOT_FOUND,
            DETECTED,
            TRACKED,
            EXTENDED_TRACKED,
        }

        private readonly List<ITrackableEventHandler> _handlers = new List<ITrackableEventHandler>();

        public string TrackableName;

        public Status CurrentStatus { get; private set; }

        public void RegisterTrackableEventHandler(ITrackableEventHandler handler)
        {
            _handlers.Add(handler);
        }

        // For the host: the camera finds or loses the target.
        public void SetStatus(Status status)
        {
            Status previous = CurrentStatus;
            CurrentStatus = status;
            _handlers.ForEach(h => h.OnTrackableStateChanged(previous, status));
        }
    }

    public abstract class BackgroundPlaneAbstractBehaviour : MonoBehaviour
    {
    }

    public abstract class CloudRecoAbstractBehaviour : MonoBehaviour
    {
    }

    public abstract class CylinderTargetAbstractBehaviour : MonoBehaviour
    {
    }
}
