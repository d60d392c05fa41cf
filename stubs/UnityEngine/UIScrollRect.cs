// Stand-in for the Unity engine (UnityEngine.UI): ScrollRect, moved by drags and reporting its position through onValueChanged.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>
    /// The ScrollRect's own rect is the view and content is its child. A drag moves the content by
    /// the pointer's travel since the drag began (screen pixels taken as UI units), on the enabled
    /// axes only. LateUpdate reports the normalized position when the content has moved, and on
    /// the first frame, as Unity does.
    /// </summary>
    public class ScrollRect : UIBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        public RectTransform content;
        public bool horizontal = true;
        public bool vertical = true;
        public UnityEvent<Vector2> onValueChanged = new UnityEvent<Vector2>();

        bool dragging;
        Vector2 pointerStart;
        Vector3 contentStart;
        bool reported;
        Vector3 reportedPosition;

        public virtual void OnBeginDrag(PointerEventData eventData)
        {
            if (content == null)
            {
                return;
            }
            dragging = true;
            pointerStart = eventData.position;
            contentStart = content.localPos;
        }

        public virtual void OnDrag(PointerEventData eventData)
        {
            if (!dragging || content == null)
            {
                return;
            }
            Vector3 p = contentStart;
            if (horizontal)
            {
                p.x += eventData.position.x - pointerStart.x;
            }
            if (vertical)
            {
                p.y += eventData.position.y - pointerStart.y;
            }
            content.localPos = p;
        }

        public virtual void OnEndDrag(PointerEventData eventData)
        {
            dragging = false;
        }

        /// <summary>0 when the content's left (bottom) edge is at the view's, 1 at the other end.</summary>
        public Vector2 normalizedPosition
        {
            get
            {
                RectTransform view = transform as RectTransform;
                Rect v = view == null ? new Rect() : view.rect;
                Rect c = content.rect;
                Vector3 p = content.localPos;
                return new Vector2(
                    Normalized(v.xMin, v.width, p.x + c.xMin, c.width),
                    Normalized(v.yMin, v.height, p.y + c.yMin, c.height));
            }
        }

        static float Normalized(float viewMin, float viewSize, float contentMin, float contentSize)
        {
            if (contentSize <= viewSize)
            {
                return viewMin > contentMin ? 1f : 0f;
            }
            return (viewMin - contentMin) / (contentSize - viewSize);
        }

        protected virtual void LateUpdate()
        {
            if (content == null)
            {
                return;
            }
            Vector3 p = content.localPos;
            if (reported && p.x == reportedPosition.x && p.y == reportedPosition.y)
            {
                return;
            }
            reported = true;
            reportedPosition = p;
            onValueChanged.Invoke(normalizedPosition);
        }
    }
}
