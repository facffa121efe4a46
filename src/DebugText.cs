/*
 * Shows the card index and point count last passed to the static UpdateDebugHud in this object's
 * Text component; because the values are static, one call updates every instance from the next
 * frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class DebugText : MonoBehaviour {

    static int _index = 0;
    static int _pointsFound;

    // Use this for initialization
    void Start () {
		
	}

    // Update is called once per frame
    void Update() {
        GetComponent<Text>().text = "found card: "+_index+" ammount of points: "+_pointsFound;
	}

    public static void UpdateDebugHud(int indexFound, int pointsFound)
    {
        _index = indexFound;
        _pointsFound = pointsFound;
    }
}
