/*
 * Turns a recognised Vuforia target into a collection unlock. Start clears
 * DefaultTrackableEventHandler's static events and subscribes OnShellTracked. While the collection
 * manager is active, a video shell sets videoIndex, unlocks and goes to countdown_scene. Any other
 * shell is unlocked if needed and played in the collection canvas. ForceScan repeats this branch
 * on the stored number, once.
 */
using UnityEngine;
using Vuforia;

public class ShellTracker : MonoBehaviour {

    public NextSceneAction NextSceneAction;
    public CollectionSceneManager CollectionSceneManager;
    public ContentScroller1 ContentScroller;

    /// <summary>
    /// -1 means no shell is pending. A scan made while the collection is inactive returns before
    /// the reset, so the number stays for ForceScan.
    /// </summary>
    private int _foundShell = -1;

    // Use this for initialization
    void Start () {
        DefaultTrackableEventHandler.ClearEvents();
        DefaultTrackableEventHandler.OnShellFound += OnShellTracked;
    }
	
    // Update is called once per frame
    void Update () {
	
    }

    public void InitListener()
    {
        DefaultTrackableEventHandler.OnShellFound += OnShellTracked;
    }

    private void OnShellTracked(string shellFound)
    {
        // The number comes after the first underscore in the target name, and a failed parse gives
        // 0. List calls subtract 1, so a target named a_5 updates entry 4.
        int.TryParse(shellFound.Split('_')[1], out _foundShell);
        Debug.Log("Shell found: " + _foundShell);

        if (!CollectionSceneManager.IsActive())
        {
            return;
        }

        if (ApplicationModel.Instance.IsVideoShell(_foundShell))
        {
            ApplicationModel.videoIndex = _foundShell;
            ApplicationModel.Instance.UpdateUnlockedShellList(_foundShell - 1, true);
            NextSceneAction.GoToScene("countdown_scene");
        }
        else
        {
            if (!ApplicationModel.Instance.IsShellUnlocked(_foundShell - 1))
            {
                ApplicationModel.Instance.UpdateUnlockedShellList(_foundShell - 1, true);
            }

            CollectionSceneManager.EnableCollectionCanvas();
            ContentScroller.PlayNewUnlockedShell(_foundShell);
        }

        _foundShell = -1;
    }

    public void ClearListener()
    {
        DefaultTrackableEventHandler.OnShellFound -= OnShellTracked;
    }

    public void ForceScan()
    {
        Debug.Log("Forced shell found: " + _foundShell);

        // A value below zero means no shell is pending, so the call does nothing.
        if (_foundShell < 0)
        {
            return;
        }

        if (ApplicationModel.Instance.IsVideoShell(_foundShell))
        {
            ApplicationModel.videoIndex = _foundShell;
            ApplicationModel.Instance.UpdateUnlockedShellList(_foundShell - 1, true);
            NextSceneAction.GoToScene("countdown_scene");
        }
        else
        {
            if (!ApplicationModel.Instance.IsShellUnlocked(_foundShell - 1))
            {
                ApplicationModel.Instance.UpdateUnlockedShellList(_foundShell - 1, true);
            }

            CollectionSceneManager.EnableCollectionCanvas();
            ContentScroller.PlayNewUnlockedShell(_foundShell);
        }

        _foundShell = -1;
    }
}
