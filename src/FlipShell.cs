/*
 * Flips a carousel image around its vertical axis with an accelerating rotation, swapping textures
 * midway. A tap starts the flip only when CanFlip is set, and ContentScroller1 can start one
 * directly with newUnlock to reveal the front texture.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

// Flip the shell by rotating it 180 degrees
public class FlipShell : MonoBehaviour, IPointerClickHandler
{
    /// <summary>
    /// The speed starts at 20 degrees per second and gains 5 on every frame, not per second.
    /// </summary>
    private float _flipStartSpeed = 20;
    private float _flipSpeedIncrement = 5;
    public bool CanFlip = false;
    public bool _isFlipped = false;
    private bool _startFlip;
    private float _flipSpeed;
    private float _deltaFlip;
    private bool _isNewUnlock = false;

    public Texture2D BackImage;
    public Texture2D FrontImage;

    public void OnPointerClick(PointerEventData eventData)
    {
        if (!CanFlip)
            return;

        StartFlip();
    }

    private void Start()
    {
    }

    //Start the flipping animation
    public void StartFlip(bool newUnlock = false)
    {
        // A flip that is already running is not restarted.
        if (_startFlip) return;
        _startFlip = true;
        _deltaFlip = 0;
        _flipSpeed = _flipStartSpeed;
        _isFlipped = false;

        _isNewUnlock = newUnlock;
    }

    void Update()
    {
        if (_startFlip && _deltaFlip <= 360f)
        {
            // Near the quarter turn, when the image is edge-on, the texture changes and the image
            // jumps a further 180 degrees, which is added to _deltaFlip. A new unlock always shows
            // FrontImage; otherwise front and back alternate.
            if (_deltaFlip >= 89 && _isFlipped == false)
            {
                if (_isNewUnlock)
                {
                    GetComponent<RawImage>().texture = FrontImage;
                }
                else if (GetComponent<RawImage>().texture == FrontImage)
                {
                    GetComponent<RawImage>().texture = BackImage;
                }
                else
                {
                    GetComponent<RawImage>().texture = FrontImage;
                }

                GetComponent<RectTransform>().Rotate(Vector3.up * 180);
                _deltaFlip += 180;
                _isFlipped = true;
            }

            _flipSpeed += _flipSpeedIncrement;

            _deltaFlip += _flipSpeed * Time.deltaTime;

            GetComponent<RectTransform>().Rotate(Vector3.up * _flipSpeed * Time.deltaTime);
        }
        else
        {
            // After a full turn, and on every idle frame, the rotation resets to identity.
            GetComponent<RectTransform>().rotation = Quaternion.identity;
            _startFlip = false;
        }
    }

}
