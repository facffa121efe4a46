/*
 * Counts down and loads the video scene when the time runs out. Return instead clears the chosen
 * video and goes back to the collection scene if that was the previous scene, or otherwise to the
 * main scene.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(NextSceneAction))]
public class CountdownTextAction : MonoBehaviour {

    public Text text;
    private NextSceneAction sceneAction;
    public float timeLeft = 9.8f;

	// Use this for initialization
	void Start () {
        sceneAction = gameObject.GetComponent<NextSceneAction>();

        // The public text field is replaced here by the object named txt_countdown, which must
        // exist in the scene.
        text = GameObject.Find("txt_countdown").GetComponent<Text>();
	}
	
	// Update is called once per frame
	void Update () {

        timeLeft -= Time.deltaTime;
        if (timeLeft < 0)
        {
            timeLeft = 0;
            sceneAction.GoToScene("video_scene");
        }
        // The value is floored, so the default 9.8 shows 9 at once and 0 during the last second.
        text.text = "" + Mathf.Floor(timeLeft);
	}

    public void Return()
    {
        ApplicationModel.videoIndex = 0;
        if (ApplicationModel.Instance.PeekPreviousScene() == "collection_scene")
        {
            sceneAction.GoToScene("collection_scene");
        }
        else
        {
            sceneAction.GoToScene("main_scene");
        }
    }

}
