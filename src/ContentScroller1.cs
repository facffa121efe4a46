/*
 * Drives a horizontal carousel that recycles a fixed pool of ListSize images around a wrapped
 * selection index, and also handles camera autofocus and a once-a-day spin. Each frame, Update
 * moves every image by the clamped scroll velocity, or eases the nearest image back to the centre.
 * UpdateImage wraps images that leave one end to the other end with new textures, and SortImages
 * orders the pool by distance from the centre. When the nearest image changes, the index steps by
 * one and OnFocusChanged refreshes the labels and buttons. SpinShell unlocks a random shell, and
 * PlayUnlockAnimation scrolls to it while user scrolling is locked out.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Vuforia;

public class ContentScroller1 : MonoBehaviour
{
    public Button VideoButton;
    public Text IndexNumberText;
    public RawImage Factionimage;
    /// <summary>
    /// After every SortImages call, element 0 is the image nearest x = 0, and the rest of the class
    /// treats that image as focused.
    /// </summary>
    private List<RawImage> _imageList;
    private Texture2D _defaultTexture;

    private ScrollRect _scrollRect;
    private ApplicationModel _applicationModelInstance;
    public GameObject TryAgainPanel;

    private int _selectedIndexProperty;

    /// <summary>
    /// Set by UpdateImageList; when false, Update snaps the carousel back to the centre instead of
    /// following the scroll.
    /// </summary>
    private bool _canUpdateImages;

    public float VelocityTreshHold = 2;
    public float RectWidth = 10;

    public float ImageSize = 645;
    public float ImageOffset = 150;
    public int AmmountOfImages = 24;
    public int ListSize = 7;
    public float ImageScrollSpeed = 0.5f;
    public float ImageSnapSpeed = 0.1f;
    public float imageAnimationSpeed = 50.0f;

    private RawImage _currentFocusedShell;
    private List<Texture2D> _factionImageList;
    private Texture2D _shellNotOwnedIcon;
    /// <summary>
    /// True while PlayUnlockAnimation runs, so that UpdateImageList keeps user scrolling from
    /// driving the images.
    /// </summary>
    private bool _isImageListLocked = false;
    private string _shellPrefix = "shell_";
    /// <summary>
    /// Front textures here, and back textures in the next dictionary, are keyed by the one-based
    /// shell number and filled lazily.
    /// </summary>
    private Dictionary<int, Texture2D> _shellDictionary;
    private Dictionary<int, Texture2D> _shellBackDictionary;

    public GameObject SpinButton;
    public Sprite SpinHere;
    public Sprite PleaseTryAgainlater;
    public GameObject ScriptObject;
    /// <summary>
    /// Stays true only if the last request for continuous autofocus was accepted; Update checks it
    /// before triggering focus on touch.
    /// </summary>
    private bool _isAbleToAutoFocus = true;

    /// <summary>
    /// Zero-based, and wrapped on every set so that stepping past either end loops around; with 24
    /// images, -1 becomes (-1 % 24 + 24) % 24 = 23, and 24 becomes 0.
    /// </summary>
    private int _selectedIndex
    {
        get
        {
            return _selectedIndexProperty;
        }
        set
        {
            _selectedIndexProperty = (value % AmmountOfImages + AmmountOfImages) % AmmountOfImages;
        }
    }

    private void Start()
    {
        //register for the vuforia started callback to activate continuous autofocus
        VuforiaBehaviour.Instance.RegisterVuforiaStartedCallback(OnVuforiaStarted);

        VuforiaBehaviour.Instance.RegisterOnPauseCallback(OnPaused);
        _scrollRect = GetComponentInParent<ScrollRect>();
        _applicationModelInstance = ApplicationModel.Instance;
        _selectedIndex = 0;
        _defaultTexture = Resources.Load("default_shell") as Texture2D;
        _imageList = new List<RawImage>();
        _factionImageList = new List<Texture2D>(5);
        _shellDictionary = new Dictionary<int, Texture2D>();
        _shellBackDictionary = new Dictionary<int, Texture2D>();

        // IsShellUnlocked takes a zero-based index, while texture names and keys are one-based, so
        // shell 0 loads shell_1 and shell_1_back.
        for (int i = 0; i < ApplicationModel.NumberOfShells; i++)
        {
            if (_applicationModelInstance.IsShellUnlocked(i))
            {
                _shellDictionary.Add(i + 1, Resources.Load(_shellPrefix + (i + 1)) as Texture2D);
                _shellBackDictionary.Add(i + 1, Resources.Load(_shellPrefix + (i + 1) + "_back") as Texture2D);
            }
        }

        //add the faction icons to a list in faction order
        for (int i = 0; i < (int)GameData.Factions.Count - 1; i++)
        {
            // Stops before None, so each icon's list position equals its faction's enum value;
            // OnFocusChanged relies on this when it indexes the list.
            _factionImageList.Add(Resources.Load<Texture2D>(((GameData.Factions)i).ToString()));
        }


        _shellNotOwnedIcon = Resources.Load<Texture2D>("Icon_NotOwned");
        // CreateList must run first, because SortImages reads _imageList[0]; SortImages(0) then
        // sets the first focus without moving the index.
        CreateList();
        SortImages(0);
    }

    private void OnVuforiaStarted()
    {
        // SetFocusMode reports whether the device accepted the mode; the result gates touch
        // focusing in Update.
        _isAbleToAutoFocus = CameraDevice.Instance.SetFocusMode(
                                CameraDevice.FocusMode.FOCUS_MODE_CONTINUOUSAUTO);
    }

    private void OnPaused(bool paused)
    {
        if (!paused) // resumed
        {
            // Set again autofocus mode when app is resumed
            _isAbleToAutoFocus = CameraDevice.Instance.SetFocusMode(
                                    CameraDevice.FocusMode.FOCUS_MODE_CONTINUOUSAUTO);
        }
    }

    //build a list of a certain size with the center of the list at the current selected index
    private void CreateList()
    {
        // Integer division centres the pool. With ListSize 7, i runs from -3 to 3, and with the
        // default spacing of 150 the images sit from -450 to 450.
        for (int i = -ListSize / 2; i < ListSize / 2 + 1; i++)
        {
            GameObject child = new GameObject("image" + i);
            RawImage childRawImage = child.AddComponent<RawImage>();
            child.AddComponent<SineScaler>();
            child.AddComponent<ChangeFocusColor>();
            child.AddComponent<FlipShell>();
            _imageList.Add(childRawImage);
            child.transform.SetParent(transform);
            child.GetComponent<RectTransform>().anchoredPosition = new Vector2(i * ImageOffset, 0);
            child.GetComponent<RectTransform>().sizeDelta = new Vector2(ImageSize, ImageSize);

            // The pool starts centred on index 0, so with 24 images slot -3 shows zero-based shell
            // 21 (texture key 22); locked shells get the default texture.
            if (_applicationModelInstance.IsShellUnlocked((AmmountOfImages + i) % AmmountOfImages))
            {
                SetShellImages(childRawImage, (AmmountOfImages + i) % AmmountOfImages + 1);
            }
            else
            {
                childRawImage.texture = _defaultTexture;
            }
        }
    }

    //sort the images based on x value
    private void SortImages(int direction)
    {
        // Sorting by absolute x puts the image nearest the centre first.
        _imageList.Sort((img1, img2) => Mathf.Abs(img1.rectTransform.anchoredPosition.x)
                       .CompareTo(Mathf.Abs(img2.rectTransform.anchoredPosition.x)));

        int count = ListSize;

        // A new nearest image means the carousel crossed half a spacing. A positive direction
        // (images moving right) selects the previous shell, and a negative one the next. Unity's
        // Mathf.Sign returns 1 for zero, so direction 0 only comes from Start and leaves the index
        // unchanged.
        if (_currentFocusedShell != _imageList[0])
        {
            if (direction == 0)
            {

            }
            else if (direction >= 0)
            {
                _selectedIndex--;
            }
            else
            {
                _selectedIndex++;
            }


            OnFocusChanged();
        }

        // Reassigns sibling order from the distance-sorted list, so draw order follows distance
        // from the centre.
        foreach (RawImage image in _imageList)
        {
            image.rectTransform.SetSiblingIndex(count);
            count--;
        }
    }

    //set if the image can update based on scroll speed
    public void UpdateImageList(Vector2 value)
    {
        // The value argument is ignored; only horizontal scroll speed decides, and a locked list
        // always returns false.
        if (Mathf.Abs(_scrollRect.velocity.x) > VelocityTreshHold && !_isImageListLocked)
        {
            _canUpdateImages = true;
        }
        else
        {
            _canUpdateImages = false;
        }
    }

    //Move the images by an offset
    private void UpdateAllImages(float velocity)
    {
        foreach (RawImage image in _imageList)
        {
            // The step is added as it is, fractions too, and then each image is checked for
            // wrapping.
            image.rectTransform.anchoredPosition += Vector2.right * velocity;
            UpdateImage(image);
        }
    }

    public void SetVideoIndex()
    {
        ApplicationModel.videoIndex = _selectedIndex + 1;
    }

    private void Update()
    {
        // Check for pressed state on the screen
        if ((_isAbleToAutoFocus) && (Input.touchCount > 0))
        {
            CameraDevice.Instance.SetFocusMode(
                             CameraDevice.FocusMode.FOCUS_MODE_TRIGGERAUTO);
        }

        if (_canUpdateImages)
        {
            // The step is clamped to half a spacing per frame, so the nearest image changes at
            // most once per frame, matching SortImages' single-step index change. For example,
            // velocity 1000, speed 0.5 and a 0.02 s frame give 10 units, while velocity 10000 is
            // clamped to 75.
            float velocity = ImageScrollSpeed * _scrollRect.velocity.x * Time.deltaTime;
            UpdateAllImages(Mathf.Clamp(
                velocity
                , -ImageOffset / 2, ImageOffset / 2)
                );
            SortImages((int)Mathf.Sign(velocity));
        }
        else if (Mathf.Abs(_imageList[0].rectTransform.anchoredPosition.x) >= 0.1f)
        {
            // The snap step is a fraction of the centre image's distance, in the opposite
            // direction, so it shrinks as that image nears x = 0 and stops within 0.1 units.
            float velocity = -_imageList[0].rectTransform.anchoredPosition.x * ImageSnapSpeed * Time.deltaTime;
            UpdateAllImages(velocity);
            SortImages((int)Mathf.Sign(velocity));
        }
    }

    //update a selected image to show the next or previous image depending on the scroll direction
    private void UpdateImage(RawImage rawImage)
    {
        // With 7 images, ListSize / 2 * ImageOffset = 3 * 150 = 450; offset is how far past that
        // edge the image has moved.
        float listWidth = ListSize / 2 * ImageOffset;
        float offset = Mathf.Abs(rawImage.rectTransform.anchoredPosition.x) - Mathf.Abs(listWidth);

        //last image crisis -to right
        if (rawImage.rectTransform.anchoredPosition.x >= listWidth + ImageOffset)
        {
            int i = _selectedIndex - ListSize / 2;


            if (_applicationModelInstance.IsShellUnlocked((AmmountOfImages + i) % AmmountOfImages))
            {
                SetShellImages(rawImage, (AmmountOfImages + i) % AmmountOfImages + 1);
            }
            else
            {
                rawImage.texture = _defaultTexture;
            }
            rawImage.rectTransform.anchoredPosition = new Vector2(-listWidth + offset - ImageOffset, 0);

        }
        //last image crisis - to left
        else if (rawImage.rectTransform.anchoredPosition.x <= -listWidth - ImageOffset)
        {
            int i = _selectedIndex + ListSize / 2;

            if (_applicationModelInstance.IsShellUnlocked((AmmountOfImages + i) % AmmountOfImages))
            {
                SetShellImages(rawImage, (AmmountOfImages + i) % AmmountOfImages + 1);
            }
            else
            {
                rawImage.texture = _defaultTexture;
            }
            rawImage.rectTransform.anchoredPosition = new Vector2(listWidth - offset + ImageOffset, 0);
        }
    }

    //update the video button based on the availabitlity of the video to the ownership of the shell
    private void UpdateVideoButton()
    {
        // videoIndex becomes the one-based shell number when a video can play, and 0 otherwise.
        VideoButton.interactable = ApplicationModel.Instance.IsShellUnlocked(_selectedIndex) && ApplicationModel.Instance.IsVideoShell(_selectedIndex + 1);

        if (VideoButton.interactable)
        {
            ApplicationModel.videoIndex = _selectedIndex + 1;
        }
        else
        {
            ApplicationModel.videoIndex = 0;
        }
    }

    //update the shell index, faction icon and video button base on the currently selected shell
    private void OnFocusChanged()
    {
        // On the first call nothing is focused yet; after that, the old image loses focus and
        // flipping before the new nearest image takes over.
        if (_currentFocusedShell == null)
        {
            _currentFocusedShell = _imageList[0];
            _currentFocusedShell.GetComponent<ChangeFocusColor>().IsFocused = true;
        }
        else
        {
            _currentFocusedShell.GetComponent<ChangeFocusColor>().IsFocused = false;
            _currentFocusedShell.GetComponent<FlipShell>().CanFlip = false;
            _currentFocusedShell = _imageList[0];
            _currentFocusedShell.GetComponent<ChangeFocusColor>().IsFocused = true;
        }

        if (ApplicationModel.Instance.IsShellUnlocked(_selectedIndex))
        {
            _currentFocusedShell.GetComponent<FlipShell>().CanFlip = true;
        }

        // The number is shown one-based and padded to two digits, so index 6 shows 07 and index 9
        // shows 10.
        if (_selectedIndex + 1 < 10)
        {
            IndexNumberText.text = "0" + (_selectedIndex + 1);
        }
        else
        {
            IndexNumberText.text = (_selectedIndex + 1).ToString();
        }


        // None and locked shells get the not-owned icon. FactionList is read with the zero-based
        // index and needs an entry for every index below AmmountOfImages.
        if ((int)GameData.FactionList[_selectedIndex] < (int)GameData.Factions.Count - 1 && ApplicationModel.Instance.IsShellUnlocked(_selectedIndex))
        {
            Factionimage.texture = _factionImageList[(int)GameData.FactionList[_selectedIndex]];
        }
        else
        {
            Factionimage.texture = _shellNotOwnedIcon;
        }

        UpdateVideoButton();
    }

    //Set the images so that when you flip a spaceship you have a different image for the front and back
    private void SetShellImages(RawImage curImage, int imageIndex)
    {
        // imageIndex is one-based; textures load once per shell and stay cached, and the front
        // face is shown first.
        if (!_shellDictionary.ContainsKey(imageIndex))
        {
            _shellDictionary.Add(imageIndex, Resources.Load(_shellPrefix + imageIndex) as Texture2D);
            _shellBackDictionary.Add(imageIndex, Resources.Load(_shellPrefix + imageIndex + "_back") as Texture2D);
        }
        curImage.GetComponent<FlipShell>().FrontImage = _shellDictionary[imageIndex];
        curImage.GetComponent<FlipShell>().BackImage = _shellBackDictionary[imageIndex];
        curImage.texture = curImage.GetComponent<FlipShell>().FrontImage;
    }

    //Play unlock animation when new shell is unlocked
    public void PlayNewUnlockedShell(int index)
    {
        // index is one-based; caching the textures here lets the final SetShellImages call find
        // them.
        if (!_shellDictionary.ContainsKey(index))
        {
            _shellDictionary.Add(index, Resources.Load(_shellPrefix + index) as Texture2D);
            _shellBackDictionary.Add(index, Resources.Load(_shellPrefix + index + "_back") as Texture2D);
        }

        StartCoroutine(PlayUnlockAnimation(index));
    }

    private IEnumerator PlayUnlockAnimation(int index)
    {
        float direction = 0;

        _isImageListLocked = true;
        _canUpdateImages = true;
        if (direction == 0)
        {
            // A positive speed steps the selection backwards, so it is chosen when the target is
            // lower. If the gap exceeds half of NumberOfShells, the direction reverses to take the
            // short way round: with 24 shells, going from 2 to 20 runs 2, 1, 24 and on down to 20.
            if (index < _selectedIndex + 1)
            {
                direction = imageAnimationSpeed;
            }
            else
            {
                direction = -imageAnimationSpeed;
            }


            if (Mathf.Abs(_selectedIndex + 1 - index) > (ApplicationModel.NumberOfShells / 2f))
            {
                direction *= -1;
            }
        }

        // The first loop moves up to half a spacing per frame until the target is selected; the
        // second moves at most a tenth of a spacing until the focused image is within 10 units of
        // the centre.
        while (_selectedIndex + 1 != index)
        {
            UpdateAllImages(Mathf.Clamp(direction * Time.deltaTime, -ImageOffset / 2, ImageOffset / 2));
            SortImages((int)Mathf.Sign(direction));
            yield return null;
        }

        while (Mathf.Abs(_currentFocusedShell.GetComponent<RectTransform>().anchoredPosition.x) > 10f)
        {
            UpdateAllImages(Mathf.Clamp(direction * Time.deltaTime, -ImageOffset / 10, ImageOffset / 10));
            SortImages((int)Mathf.Sign(direction));
            Debug.Log("Second update");

            yield return null;
        }

        // The image gets the new textures but shows the default one, so that the flip with
        // newUnlock reveals the front face at its quarter turn.
        SetShellImages(_currentFocusedShell, _selectedIndex + 1);
        _currentFocusedShell.texture = _defaultTexture;
        _currentFocusedShell.GetComponent<FlipShell>().StartFlip(true);
        _isImageListLocked = false;
    }

    //Spin the shell
    public void SpinShell()
    {
        if (CheckChanceAvailable())
        {
            // The day is stored before the spin, so a second call on the same day fails
            // CheckChanceAvailable.
            PlayerPrefs.SetInt("LastAttempt", DateTime.Now.DayOfYear);

            // The result is zero-based with an exclusive upper bound; a shell already owned is not
            // unlocked again but is still scrolled to and flipped.
            int newUnlockIndex = UnityEngine.Random.Range(0, ApplicationModel.NumberOfShells);

            if (!_applicationModelInstance.IsShellUnlocked(newUnlockIndex))
            {
                _applicationModelInstance.UpdateUnlockedShellList(newUnlockIndex, true);
            }

            PlayNewUnlockedShell(newUnlockIndex + 1);

            SpinButton.GetComponent<Button>().interactable = false;
        }
    }

    //Close daily message
    public void ClosePanel() {
        TryAgainPanel.SetActive(false);
    }

    //Check if the user can spin
    private bool CheckChanceAvailable()
    {
        int lastPlayDayOfYear = PlayerPrefs.GetInt("LastAttempt");
        // PlayerPrefs returns 0 when nothing is stored and DayOfYear starts at 1, so the first
        // spin is allowed; after that, a spin is refused only on the stored day of the year.
        return !(lastPlayDayOfYear != 0 && DateTime.Now.DayOfYear == lastPlayDayOfYear);
    }
}
