/*
 * Scene component whose lifecycle methods hold no behaviour.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadARCamera : MonoBehaviour {

    // Use this for initialization
    void Start () {
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
