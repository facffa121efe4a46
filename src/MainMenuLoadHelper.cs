/*
 * Starts a scan from the main menu. If ApplicationModel's setup flag is set, it goes to
 * setup_scene; otherwise it goes straight to collection_scene. Both use the NextSceneAction on the
 * same object.
 */
using UnityEngine;

public class MainMenuLoadHelper : MonoBehaviour {

    // Use this for initialization
    void Start () {
	
    }
	
    // Update is called once per frame
    void Update () {
	
    }

    public void InitiateScan()
    {
        if (ApplicationModel.Instance.GetDisplaySetupScreenFlag())
        {
            GetComponent<NextSceneAction>().GoToScene("setup_scene");
        }
        else
        {
            GetComponent<NextSceneAction>().GoToScene("collection_scene");
        }
    }
}
