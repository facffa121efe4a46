/*
 * Fades a RawImage's RGB by 0.05 per frame, toward white while IsFocused is set and toward half
 * grey otherwise, leaving alpha at 1; a full fade from 0.5 to 1 takes about ten frames.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangeFocusColor : MonoBehaviour
{
    private float _colorChangeSpeed = 0.05f;
    public bool IsFocused;

    // Use this for initialization
    void Start()
    {
        // Starts at the end colour, so no fade plays on the first frame.
        if (IsFocused)
        {
            GetComponent<RawImage>().color = new Color(1f, 1f, 1f, 1f);
        }
        else
        {
            GetComponent<RawImage>().color = new Color(0.5f, 0.5f, 0.5f, 1f);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (IsFocused)
        {
            if (GetComponent<RawImage>().color.r < 1)
                GetComponent<RawImage>().color += new Color(_colorChangeSpeed,
                    _colorChangeSpeed, _colorChangeSpeed, 0);
        }

        if (!IsFocused)
        {
            if (GetComponent<RawImage>().color.r > 0.5)
                GetComponent<RawImage>().color -= new Color(_colorChangeSpeed,
                    _colorChangeSpeed, _colorChangeSpeed, 0);
        }
    }
}
