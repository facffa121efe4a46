/*
 * Shows Panel once more than one second of frame time has passed, then sets it active again on
 * every later frame.
 */
using UnityEngine;

public class oobCheckHelper : MonoBehaviour {

    private float Timer;
    public GameObject Panel;

    // Use this for initialization
    void Start () {
	
    }
	
    // Update is called once per frame
    void Update () {
        Timer += Time.deltaTime;

        if (Timer > 1f)
        {
            Panel.SetActive(true);
        }
    }
}
