/*
 * Runs an endless horizontal carousel with four RawImages, which are recycled as they scroll off
 * one side and reappear on the other with the next shell's texture. Each frame the content's
 * movement is applied to all four images, and once the ScrollRect slows, the focused image is
 * eased to the centre. Shell numbers run from 1 to NumberOfShells and reach IsShellUnlocked as
 * number minus one. Locked shells show default_shell. The focused shell drives the index label,
 * the video button and ApplicationModel.videoIndex.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ContentScroller : MonoBehaviour
{
    public Text indexText;
    private RectTransform parentTransform;
    private string shellPrefix = "shell_";
    public ScrollRect scroller;
    public Button videoButton;


    public RawImage image0;
    public RawImage image1;
    public RawImage image2;
    public RawImage image3;
    private float previousPosition;
    private int focusedImageIndex;

    private List<int> indexList;
    private List<RawImage> imageList;
    private Texture2D defaultTexture;
    /// <summary>
    /// With 36 shells the images start as 1, 2, 35 and 36, so the next shells to bring in are 3 on
    /// the right and 34 on the left.
    /// </summary>
    private int nextRightIndex = 3;
    private int nextLeftIndex = ApplicationModel.NumberOfShells - 2;

    public int shellDistance = 550;
    public float focusOffset = 322;
    
    void Start()
    {
        indexList = new List<int>();
        imageList = new List<RawImage>();

        defaultTexture = Resources.Load("default_shell") as Texture2D;

        parentTransform = this.GetComponent<RectTransform>();
        // Overrides the inspector value, so the focus band reaches half an image width each side
        // of centre.
        focusOffset = image0.rectTransform.sizeDelta.x / 2;

        // Add images to List
        imageList.Add(image0);
        imageList.Add(image1);
        imageList.Add(image2);
        imageList.Add(image3);
        Debug.Log("ImageList : " + imageList.Count);
        // Add index numbers to List
        indexList.Add(1);
        indexList.Add(2);
        indexList.Add(ApplicationModel.NumberOfShells - 1);
        indexList.Add(ApplicationModel.NumberOfShells);
        Debug.Log("IndexList : " + indexList.Count);

        Debug.Log("Loading textures..");
        for (int i = 0; i < imageList.Count; ++i)
        {
            Texture2D texture = defaultTexture;
            if (ApplicationModel.Instance.IsShellUnlocked(indexList[i] - 1))
            {
                Debug.Log("Loading textures + " + indexList[i]);
                texture = Resources.Load(shellPrefix + (indexList[i])) as Texture2D;
            }
            imageList[i].texture = texture;
        }

        Debug.Log("Loading textures done.");
    }

    void Update()
    {
        // Calc width for moving
        float actualPosition = parentTransform.offsetMin.x;

        // Images follow the change in offsetMin.x since the last frame, not its absolute value.
        float positionChange = actualPosition - previousPosition;
        previousPosition = actualPosition;

        UpdateAllImages(positionChange);

        //Smooth Scrolling

        if (scroller.velocity.sqrMagnitude < 5000f)
        {
            // Below a squared speed of 5000 the scroller is halted and the focused image moves a
            // tenth of its distance to x=0 each frame, jumping the rest within 5 units. At x=100
            // it moves -10; at x=40 it moves the full -40.
            scroller.StopMovement();
            float smooth = -imageList[focusedImageIndex].rectTransform.localPosition.x;
            float offset = smooth*0.1f;
            if (Mathf.Abs(offset) < 5)
                offset = smooth;
            UpdateAllImages(offset);


        }

    }

    //Update Image list and set Focus
    void UpdateAllImages(float move)
    {
        for (int i = 0; i < imageList.Count; i++)
        {
            UpdateImage(i, move);
        }
        UpdateFocus(imageList[focusedImageIndex]);
    }

    // Move Image around Screen endlessly
    void UpdateImage(int index, float offsetLeft)

    {
        // Get the right Image
        RawImage actualImage = imageList[index];
        // Calc new image position 
        float actualImagePositionX = actualImage.rectTransform.anchoredPosition.x + offsetLeft;

        // Move the image
        if (actualImagePositionX > shellDistance * 2)
        {
            // Past twice shellDistance on the right, the image jumps left by 2*shellDistance+1080
            // (2180 with the default 550) and takes the left-side shell. Both counters then step
            // down together, keeping their spacing.
            actualImagePositionX = actualImagePositionX - shellDistance - shellDistance - 1080;
            Texture2D newTexture = defaultTexture;
            if (ApplicationModel.Instance.IsShellUnlocked(nextLeftIndex - 1))
            {
                newTexture = Resources.Load(shellPrefix + (nextLeftIndex)) as Texture2D;
            }
            actualImage.texture = newTexture;
            indexList[index] = nextLeftIndex;
            nextLeftIndex--;
            nextRightIndex--;
        }

        else if (actualImagePositionX < -(shellDistance * 2))
        {
            // Mirrors the right-edge case: the image moves right by the same amount and shows the
            // next right-side shell.
            actualImagePositionX = actualImagePositionX + shellDistance + shellDistance + 1080;
            Texture2D newTexture = defaultTexture;
            if (ApplicationModel.Instance.IsShellUnlocked(nextRightIndex - 1))
            {
                newTexture = Resources.Load(shellPrefix + (nextRightIndex)) as Texture2D;
            }
            actualImage.texture = newTexture;
            indexList[index] = nextRightIndex;
            nextLeftIndex++;
            nextRightIndex++;
        }

        // Wraps both counters into 1..NumberOfShells, so 37 becomes 1 and 0 becomes 36.
        if (nextLeftIndex > ApplicationModel.NumberOfShells)
        {
            nextLeftIndex = 1;
        }
        if (nextLeftIndex < 1)
        {
            nextLeftIndex = ApplicationModel.NumberOfShells;
        }
        if (nextRightIndex > ApplicationModel.NumberOfShells)
        {
            nextRightIndex = 1;
        }
        if (nextRightIndex < 1)
        {
            nextRightIndex = ApplicationModel.NumberOfShells;
        }

        // Postion the image
        actualImage.rectTransform.anchoredPosition = new Vector2(actualImagePositionX, actualImage.rectTransform.anchoredPosition.y);

    }


    //is an image in the middle or not
    void UpdateFocus(RawImage image)
    {
        if (image.rectTransform.anchoredPosition.x > focusOffset)
        {
            focusedImageIndex--;

        }
        else if (image.rectTransform.anchoredPosition.x < -focusOffset)
        {
            focusedImageIndex++;
        }

        // A negative index wraps to the last image and the modulo turns 4 into 0, keeping it a
        // valid imageList index.
        if (focusedImageIndex < 0)
        {
            focusedImageIndex = 3;
        }

        focusedImageIndex = focusedImageIndex % 4;

        //Update real shell index
        int shellIndex = indexList[focusedImageIndex];

        // Pads single digits, so shell 7 shows as 07.
        if (shellIndex < 10)
        {
            indexText.text = "0" + shellIndex;
        }
        else
        {
            indexText.text = string.Empty + shellIndex;
        }  
        // The button is usable only for an unlocked video shell. videoIndex then holds the shell
        // number, or 0 when nothing is playable.
        videoButton.interactable = ApplicationModel.Instance.IsShellUnlocked(shellIndex - 1) 
            && ApplicationModel.Instance.IsVideoShell(shellIndex);

        
        if (videoButton.interactable)
            ApplicationModel.videoIndex = shellIndex;
        else
            ApplicationModel.videoIndex = 0;
    }
}
