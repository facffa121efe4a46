/*
 * Scales its RectTransform uniformly each frame by |cos(0.7 x / 270)| of its anchored x: 1 at x =
 * 0 and about 0.39 at x = 450.
 */
using UnityEngine;
using UnityEngine.UI;

public class SineScaler : MonoBehaviour {


    private RectTransform rectTransform;

    // Use this for initialization
    void Start () {
        rectTransform = GetComponent<RectTransform>();

    }
	
	// Update is called once per frame
	void Update ()
    {
        float x = rectTransform.anchoredPosition.x / 270;
        x = Mathf.Abs(Mathf.Cos(x*0.7f));
        #region transform.scale
        

        rectTransform.localScale = new Vector3(x, x, x);  // Set the scale based on the shrink amount on all directions
        #endregion

        
    }
}
