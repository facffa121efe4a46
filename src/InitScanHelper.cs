/*
 * Lets a UI event set the shared ApplicationModel.StartScan flag.
 */
using UnityEngine;

public class InitScanHelper : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void SetStartScan(bool StartScan)
	{
		ApplicationModel.StartScan = StartScan;
	}
}
