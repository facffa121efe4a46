/*
 * Holds the screen for four seconds, counting Time.deltaTime down each frame, then loads
 * main_scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadMainTimedAction : MonoBehaviour {

    private float screenTime = 4f;

    // Use this for initialization
    void Start () {
	
    }
	
    // Update is called once per frame
    void Update () {
        screenTime -= Time.deltaTime;

        if (screenTime < 0f)
        {
            SceneManager.LoadScene("main_scene");
        }
    }
}
