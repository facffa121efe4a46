/*
 * Holds the screen for four seconds, counting Time.deltaTime down each frame, then loads
 * splash2_scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadSplash2TimedAction : MonoBehaviour {

    private float screenTime = 4f;

    // Use this for initialization
    void Start () {
	
    }
	
    // Update is called once per frame
    void Update () {
        screenTime -= Time.deltaTime;

        if (screenTime < 0f)
        {
            SceneManager.LoadScene("splash2_scene");
        }
    }
}
