/*
 * Survives scene loads and turns the Escape key, which Unity also raises for the Android back
 * button, into a return to the main scene through the NextSceneAction on script_object. Splash
 * scenes, and scenes without that object, ignore the key.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class InputHandler : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        DontDestroyOnLoad(this);
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (!SceneManager.GetActiveScene().name.Contains("splash"))
            {
                GameObject scriptObj = GameObject.Find("script_object");
                if (scriptObj)
                {
                    scriptObj.GetComponent<NextSceneAction>().GoToScene("main_scene");
                }
            }
        }
    }

}
