/*
 * Shows and hides the licence canvas. Start hides it, and the two public methods switch its Canvas
 * component on or off while the object stays active.
 */
using UnityEngine;

public class ARSceneManager : MonoBehaviour {

    public Canvas LicenseCanvas;

    // Use this for initialization
    void Start () {
        LicenseCanvas.enabled = false;
    }
	
    // Update is called once per frame
    void Update () {
	
    }

    public void EnableLicenseCanvas()
    {
        LicenseCanvas.enabled = true;
    }

    public void DisableLicenseCanvas()
    {
        LicenseCanvas.enabled = false;
    }
}
