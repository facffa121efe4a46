/*
 * Handles scene navigation. Each move pushes the current scene onto ApplicationModel's scene
 * stack, except from countdown_scene and video_scene, so going back skips those screens.
 * GoToPreviousScene loads whatever the stack pops.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class NextSceneAction : MonoBehaviour {

    public void GoToScene(int index)
    {
        if (SceneManager.GetActiveScene().name != "countdown_scene")
        {
            if (SceneManager.GetActiveScene().name != "video_scene")
            {
                ApplicationModel.Instance.PushToSceneStack(SceneManager.GetActiveScene().name);
            }
        }

        SceneManager.LoadScene(index);
    }

    public void GoToScene(string sceneName)
    {
        // Leaving the collection asks its ShellTracker to drop its listener, so that scene needs a
        // ShellTracker on this same object.
        if (SceneManager.GetActiveScene().name == "collection_scene")
        {
            GetComponent<ShellTracker>().ClearListener();
        }

        if (SceneManager.GetActiveScene().name != "countdown_scene")
        {
            if (SceneManager.GetActiveScene().name != "video_scene")
            {
                ApplicationModel.Instance.PushToSceneStack(SceneManager.GetActiveScene().name);
            }
        }

        // The stack is emptied after the current scene was pushed, so the back history starts
        // fresh from here.
        if (sceneName == "main_scene")
        {
            ApplicationModel.StartScan = false;
            ApplicationModel.Instance.CleanSceneStack();
        }

        // In the 360 demo build, a videoIndex of 27 or 28 loads video360_scene instead of the
        // countdown.
        if (ApplicationModel.IS_360_DEMO && sceneName.Equals("countdown_scene"))
        {
            if (ApplicationModel.videoIndex == 27 || ApplicationModel.videoIndex == 28)
            {
                SceneManager.LoadScene("video360_scene");
                return;
            }
        }

        SceneManager.LoadScene(sceneName);
    }

    public void GoToPreviousScene()
    {
        SceneManager.LoadScene(ApplicationModel.Instance.PopPreviousScene());
    }

    public void OverrideVideoIndex(int index)
    {
        ApplicationModel.videoIndex = index;
    }

    public void GoToURL(string url)
    {
        Application.OpenURL(url);
    }
}
