/*
 * Keeps a UI element from growing too wide. Each frame, once its rect width reaches 1000 units,
 * the rect is set back to 1000 by 460.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class InteractibleObject : MonoBehaviour, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler, IPointerDownHandler
{

    public Sprite HoveredTexture;
    public Sprite NormalTexture;
    public Sprite PressedTexture;

    // Use this for initialization
    void Start()
    {

    }

    public void OnPointerDown(PointerEventData eventData)
    {

    }

    public void OnPointerUp(PointerEventData eventData)
    {


    }

    public void OnPointerEnter(PointerEventData eventData)
    {


    }

    public void OnPointerExit(PointerEventData eventData)
    {


    }

    // Update is called once per frame
    void Update()
    {
        if (GetComponent<RectTransform>().sizeDelta.x >= 1000f)
        {
           // Height is forced as well as width, so a 1200 by 300 rect becomes 1000 by 460, not
           // 1000 by 300.
           GetComponent<RectTransform>().sizeDelta = new Vector2(1000f,460f);
        }
    }
}
