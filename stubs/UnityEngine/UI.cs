/*
 * Stand-in for the engine's UI: Canvas, the graphics (RawImage, Image, Text), Button, ScrollRect
 * with its inertia, UIBehaviour and the pointer handler interfaces.
 */
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public class Canvas : Behaviour
    {
    }
}

namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour
    {
        protected virtual void OnRectTransformDimensionsChange()
        {
        }

        internal void RectTransformDimensionsChanged()
        {
            OnRectTransformDimensionsChange();
        }
    }

    public class PointerEventData
    {
    }

    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public interface IPointerEnterHandler
    {
        void OnPointerEnter(PointerEventData eventData);
    }

    public interface IPointerExitHandler
    {
        void OnPointerExit(PointerEventData eventData);
    }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }
}

namespace UnityEngine.UI
{
    public class Graphic : UIBehaviour
    {
        public Color color = Color.white;

        public RectTransform rectTransform
        {
            get { return (RectTransform)transform; }
        }
    }

    public class RawImage : Graphic
    {
        public Texture2D texture;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Button : UIBehaviour
    {
        public bool interactable = true;

        public Image image
        {
            // Looks up an Image on the same object; Unity's Button.image returns its targetGraphic
            // cast to Image.
            get { return GetComponent<Image>(); }
        }
    }

    // While its velocity is not zero the content moves, slows down and the change is announced.
    public class ScrollRect : UIBehaviour
    {
        public RectTransform content;
        public Vector2 velocity;
        public float decelerationRate = 0.135f;
        public readonly UnityEvent<Vector2> onValueChanged = new UnityEvent<Vector2>();

        public void StopMovement()
        {
            velocity = Vector2.zero;
        }

        internal void Move(float deltaTime)
        {
            if (velocity == Vector2.zero)
            {
                return;
            }
            content.anchoredPosition += velocity * deltaTime;
            velocity *= Mathf.Pow(decelerationRate, deltaTime);
            velocity = new Vector2(Mathf.Abs(velocity.x) < 1 ? 0 : velocity.x, Mathf.Abs(velocity.y) < 1 ? 0 : velocity.y);
            // Sends the content's anchored position, where Unity's onValueChanged sends the
            // normalized scroll position from 0 to 1.
            onValueChanged.Invoke(content.anchoredPosition);
        }
    }
}
