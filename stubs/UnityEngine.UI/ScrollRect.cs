// Stands in for Unity's UnityEngine.UI.ScrollRect: dragging moves the content along the allowed axes by the pointer's
// movement, and verticalNormalizedPosition reads and sets where the content stands in the view (0 bottom, 1 top).
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>
    /// Dragging here has no elasticity, inertia, velocity or movement type, unlike Unity's
    /// ScrollRect, which can spring back past the edges and keep moving after release.
    /// </summary>
    public class ScrollRect : UIBehaviour, IInitializePotentialDragHandler, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        [SerializeField]
        private RectTransform m_Content;

        [SerializeField]
        private bool m_Horizontal = true;

        [SerializeField]
        private bool m_Vertical = true;

        [SerializeField]
        private RectTransform m_Viewport;

        private Vector2 m_PointerStartCursor;
        private Vector2 m_ContentStartPosition;
        private bool m_Dragging;

        public RectTransform content
        {
            get { return m_Content; }
            set { m_Content = value; }
        }

        public bool horizontal
        {
            get { return m_Horizontal; }
            set { m_Horizontal = value; }
        }

        public bool vertical
        {
            get { return m_Vertical; }
            set { m_Vertical = value; }
        }

        private RectTransform viewRect
        {
            get { return m_Viewport != null ? m_Viewport : (RectTransform)transform; }
        }

        public float verticalNormalizedPosition
        {
            get
            {
                Rect view, contentBounds;
                GetBounds(out view, out contentBounds);
                if (contentBounds.height <= view.height)
                    return view.yMin > contentBounds.yMin ? 1f : 0f;
                return (view.yMin - contentBounds.yMin) / (contentBounds.height - view.height);
            }
            set
            {
                Rect view, contentBounds;
                GetBounds(out view, out contentBounds);
                if (m_Content == null)
                    return;
                float hiddenLength = contentBounds.height - view.height;
                float contentMin = view.yMin - value * hiddenLength;
                Vector3 localPosition = m_Content.localPosition;
                localPosition.y += contentMin - contentBounds.yMin;
                m_Content.localPosition = localPosition;
            }
        }

        // The view's rect and the content's bounds, both in the view's space.
        private void GetBounds(out Rect view, out Rect contentBounds)
        {
            view = viewRect.rect;
            contentBounds = new Rect();
            if (m_Content == null)
                return;
            Vector3[] corners = new Vector3[4];
            m_Content.GetWorldCorners(corners);
            float xMin = float.MaxValue, yMin = float.MaxValue, xMax = float.MinValue, yMax = float.MinValue;
            for (int i = 0; i < 4; i++)
            {
                Vector3 corner = viewRect.InverseTransformPoint(corners[i]);
                xMin = Mathf.Min(xMin, corner.x);
                yMin = Mathf.Min(yMin, corner.y);
                xMax = Mathf.Max(xMax, corner.x);
                yMax = Mathf.Max(yMax, corner.y);
            }
            contentBounds = new Rect(xMin, yMin, xMax - xMin, yMax - yMin);
        }

        public virtual void OnInitializePotentialDrag(PointerEventData eventData)
        {
        }

        public virtual void OnBeginDrag(PointerEventData eventData)
        {
            // Any pointer button starts a drag here, unlike Unity, which ignores every button but
            // the left.
            if (!IsActive() || m_Content == null)
                return;
            m_PointerStartCursor = eventData.position;
            m_ContentStartPosition = m_Content.anchoredPosition;
            m_Dragging = true;
        }

        public virtual void OnDrag(PointerEventData eventData)
        {
            if (!m_Dragging || !IsActive())
                return;
            // The pointer's screen-space movement is added as is, unlike Unity, which first
            // converts the pointer into the view rect's local space. Example: content starting at
            // (0,0) with the pointer going from (100,200) to (100,150) ends at (0,-50).
            Vector2 position = m_ContentStartPosition + (eventData.position - m_PointerStartCursor);
            if (!m_Horizontal)
                position.x = m_Content.anchoredPosition.x;
            if (!m_Vertical)
                position.y = m_Content.anchoredPosition.y;
            m_Content.anchoredPosition = position;
        }

        public virtual void OnEndDrag(PointerEventData eventData)
        {
            m_Dragging = false;
        }
    }
}
