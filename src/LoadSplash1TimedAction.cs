/*
 * Holds the screen for four seconds of frame time, then stops the stored coroutine, if there is
 * one, and loads splash1_scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class LoadSplash1TimedAction : MonoBehaviour {

    private IEnumerator coroutine;
    private float screenTime = 4f;

    // Use this for initialization
    void Start () {
	
    }
	
    // Update is called once per frame
    void Update () {
        // Counting deltaTime makes the wait depend on frame time rather than on frame count.
        screenTime -= Time.deltaTime;

        if (screenTime < 0f)
        {
            if (coroutine != null)
            {
                StopCoroutine(coroutine);
            }
            SceneManager.LoadScene("splash1_scene");
        }
    }
}
