/*
 * Swaps the Button's image between a hovered and a normal sprite through GetFocus and LooseFocus.
 */
using UnityEngine;
using UnityEngine.UI;

public class BottomBackButton : MonoBehaviour
{
    public Sprite HoveredTexture;
    public Sprite NormalTexture;


    // Use this for initialization
    void Start()
    {

    }
    public void GetFocus()
    {
        GetComponent<Button>().image.sprite = HoveredTexture;
    }

    public void LooseFocus()
    {
        GetComponent<Button>().image.sprite = NormalTexture;
    }
}
