/*
 * Fades an Image from transparent to opaque white over FadeDuration, starting after FadeIndelay,
 * with a quadratic ease. It can also start an Animator through its StartPlay flag once the fade
 * begins.
 */
using UnityEngine;
using UnityEngine.UI;

public class FadeInImage : MonoBehaviour
{

    public float FadeDuration = 10f;
    public float FadeIndelay;
    public bool PlayOnFadedIn;
    private float _curFadeTime;
	// Use this for initialization
	void Start ()
	{
        GetComponent<Image>().color= new Color(1,1,1,0);
	    if (PlayOnFadedIn)
	    {
	        // The animation is held until the delay has passed.
	        GetComponent<Animator>().SetBool("StartPlay", false);
            
	    }
	}
	
	// Update is called once per frame
	void Update ()
    {
        _curFadeTime += Time.deltaTime;
        if (_curFadeTime >= FadeIndelay)
        {
            GetComponent<Image>().color = new Color(1, 1, 1, GetEasingQuadratic(_curFadeTime - FadeIndelay));
            if (PlayOnFadedIn)
            {
                // Clearing the flag means StartPlay is set only once.
                PlayOnFadedIn = false;
                GetComponent<Animator>().SetBool("StartPlay", true);
            } 
        }

	}

    float GetEasingQuadratic(float t, float b = 0, float c = 1) {
             if (t < 0) return b; // Behoud de dubbele checks, dan weten we zeker dat we nooit out of bounds geraken.
             if (t > FadeDuration) return b + c;
             // With FadeDuration 10, five seconds into the fade gives alpha 0.25, and ten seconds
             // gives 1.
             t = t / FadeDuration;
             return c * t * t + b;
     }
}
