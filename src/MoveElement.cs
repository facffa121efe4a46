/*
 * Sways a UI element sideways by adding sin of a growing phase to its x each frame. At MoveSpeed
 * 10 and 60 fps, the phase grows by about 0.167 per frame.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class MoveElement : MonoBehaviour {

    public float MoveSpeed = 10.0f;
    private float moveOffset = 0.0f;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        moveOffset += MoveSpeed * Time.deltaTime;

        GetComponent<RectTransform>().anchoredPosition += Vector2.right * Mathf.Sin(moveOffset);
    }
}
