/*
 * Swaps the sprite on this object's Button image as the pointer enters, leaves or is released. It
 * shows the hovered sprite while the pointer is over the button and the normal one otherwise. A
 * button that is not interactable keeps whatever sprite it already has.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class InteractibleButton : MonoBehaviour, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler {

    public Sprite HoveredTexture;
    public Sprite NormalTexture;
    public Sprite PressedTexture;

    // Use this for initialization
    void Start () {
	
	}

    /// <summary>
    /// Releasing the pointer restores the normal sprite even if the pointer is still over the
    /// button, so the hover sprite returns only on the next enter.
    /// </summary>
    public void OnPointerUp(PointerEventData eventData)
    {
        if (GetComponent<Button>().interactable)
        {
            GetComponent<Button>().image.sprite = NormalTexture;
        }

    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        if (GetComponent<Button>().interactable)
        {
            GetComponent<Button>().image.sprite = HoveredTexture;
        }

    }

    public void OnPointerExit(PointerEventData eventData)
    {
        if(GetComponent<Button>().interactable)
        {
            GetComponent<Button>().image.sprite = NormalTexture;
        }
        
    }    
}
