/*
 * Start goes on to splash1_scene only if GooglePlayDownloader finds an expansion file path and a
 * main OBB path within it. Otherwise it shows ErrorBox, and QuitApp closes the app.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class OOBCheck : MonoBehaviour {

    public GameObject ErrorBox;

    // Use this for initialization
    void Start () {
        Debug.Log(Application.dataPath);
        GoToNextScene();
    }
	
    // Update is called once per frame
    void Update () {
	
    }

    private void GoToNextScene()
    {
        if (GooglePlayDownloader.GetExpansionFilePath() != null && GooglePlayDownloader.GetMainOBBPath(GooglePlayDownloader.GetExpansionFilePath()) != null)
        {
            SceneManager.LoadScene("splash1_scene");
        }
        else
        {
            ErrorBox.SetActive(true);
        }
    }

    public void QuitApp()
    {
        Application.Quit();
    }
}
