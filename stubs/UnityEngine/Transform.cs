/*
 * Stand-in for the engine's Transform and RectTransform: a rect's anchored position shares x and y
 * with its local position, and a change of size reaches the object's UIBehaviours.
 */
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal readonly List<Transform> _children = new List<Transform>();
        private Transform _parent;

        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion rotation = Quaternion.identity;

        public Transform parent
        {
            get { return _parent; }
        }

        public Transform root
        {
            get { return _parent == null ? this : _parent.root; }
        }

        public int childCount
        {
            get { return _children.Count; }
        }

        public Transform GetChild(int index)
        {
            return _children[index];
        }

        /// <summary>
        /// localPosition is kept, as if worldPositionStays were false; Unity's one-argument
        /// SetParent keeps the world position instead.
        /// </summary>
        public void SetParent(Transform newParent)
        {
            if (_parent != null)
            {
                _parent._children.Remove(this);
            }
            _parent = newParent;
            if (newParent != null)
            {
                newParent._children.Add(this);
            }
        }

        public void SetSiblingIndex(int index)
        {
            if (_parent == null)
            {
                return;
            }
            _parent._children.Remove(this);
            _parent._children.Insert(Mathf.Clamp(index, 0, _parent._children.Count), this);
        }

        public void Rotate(Vector3 eulers)
        {
            rotation = rotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
        }
    }

    public class RectTransform : Transform
    {
        private Vector2 _sizeDelta = new Vector2(100, 100);

        public Vector2 anchorMax = new Vector2(0.5f, 0.5f);

        public Vector2 anchoredPosition
        {
            // In Unity this equals the local position only while anchors and pivot sit at the
            // centre; here it always does.
            get { return new Vector2(localPosition.x, localPosition.y); }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }

        public Vector2 sizeDelta
        {
            get { return _sizeDelta; }
            set
            {
                bool changed = value != _sizeDelta;
                _sizeDelta = value;
                if (changed)
                {
                    foreach (UIBehaviour behaviour in gameObject.GetComponents<UIBehaviour>())
                    {
                        behaviour.RectTransformDimensionsChanged();
                    }
                }
            }
        }

        // The lower left corner, with the pivot in the middle.
        public Vector2 offsetMin
        {
            get { return anchoredPosition - _sizeDelta * 0.5f; }
        }
    }
}
