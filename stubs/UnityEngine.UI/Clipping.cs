// Stands in for Unity's UnityEngine.UI clipping helpers (IClippable, IClipper, ClipperRegistry, Clipping,
// MaskUtilities, RectMask2D): registered rect masks clip once a frame; each finds its clip rect on the canvas as the
// overlap of its own and its parents' rects, and clips the graphics below it.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public interface IClippable
    {
        void Cull(Rect clipRect, bool validRect);

        void SetClipRect(Rect value, bool validRect);
    }

    public interface IClipper
    {
        void PerformClipping();
    }

    // The clippers enabled now, each once; each clips once a frame after LateUpdate, where Unity's canvases do before
    // rendering. A reset of the world drops them.
    public class ClipperRegistry
    {
        private static readonly List<IClipper> m_Clippers = new List<IClipper>();

        static ClipperRegistry()
        {
            PlayerLoop.OnLateUpdate += Cull;
            PlayerLoop.OnResetWorld += m_Clippers.Clear;
        }

        private static void Cull()
        {
            foreach (IClipper clipper in m_Clippers.ToArray())
                clipper.PerformClipping();
        }

        public static void Register(IClipper c)
        {
            if (c != null && !m_Clippers.Contains(c))
                m_Clippers.Add(c);
        }

        public static void Unregister(IClipper c)
        {
            m_Clippers.Remove(c);
        }
    }

    public static class Clipping
    {
        // The overlap of the masks' canvas rects; not valid when it is empty or there is no mask.
        public static Rect FindCullAndClipWorldRect(List<RectMask2D> rectMaskParents, out bool validRect)
        {
            if (rectMaskParents.Count == 0)
            {
                validRect = false;
                return new Rect();
            }
            Rect current = rectMaskParents[0].canvasRect;
            float xMin = current.xMin, xMax = current.xMax, yMin = current.yMin, yMax = current.yMax;
            for (int i = 1; i < rectMaskParents.Count; i++)
            {
                current = rectMaskParents[i].canvasRect;
                xMin = Mathf.Max(xMin, current.xMin);
                yMin = Mathf.Max(yMin, current.yMin);
                xMax = Mathf.Min(xMax, current.xMax);
                yMax = Mathf.Min(yMax, current.yMax);
            }
            validRect = xMax > xMin && yMax > yMin;
            if (!validRect)
                return new Rect();
            return new Rect(xMin, yMin, xMax - xMin, yMax - yMin);
        }

        // The rect's corners in the space of its canvas (world space without one).
        internal static Rect CanvasRect(RectTransform rectTransform, Canvas canvas)
        {
            Vector3[] corners = new Vector3[4];
            rectTransform.GetWorldCorners(corners);
            Transform canvasTransform = canvas != null ? canvas.transform : null;
            if (canvasTransform != null)
                canvasTransform.InverseTransformPoints(corners);
            float xMin = float.MaxValue, yMin = float.MaxValue, xMax = float.MinValue, yMax = float.MinValue;
            for (int i = 0; i < 4; i++)
            {
                Vector3 corner = corners[i];
                xMin = Mathf.Min(xMin, corner.x);
                yMin = Mathf.Min(yMin, corner.y);
                xMax = Mathf.Max(xMax, corner.x);
                yMax = Mathf.Max(yMax, corner.y);
            }
            return new Rect(xMin, yMin, xMax - xMin, yMax - yMin);
        }
    }

    public class MaskUtilities
    {
        // The active rect masks at and above the clipper, nearest first.
        public static void GetRectMasksForClip(RectMask2D clipper, List<RectMask2D> masks)
        {
            masks.Clear();
            for (Transform t = clipper.transform; t != null; t = t.parent)
            {
                // only the masks the objects hold: a placeholder's GetComponent would add one to each ancestor
                RectMask2D mask = (RectMask2D)t.gameObject.GetComponentNoPlaceholder(typeof(RectMask2D));
                if (mask != null && mask.IsActive())
                    masks.Add(mask);
            }
        }

        // Unity tells the graphics below the mask to find their mask again. Here a graphic holds no mask: the masks
        // find the graphics below them each time they clip, so there is nothing to redo.
        public static void Notify2DMaskStateChanged(Component mask)
        {
        }
    }

    public class RectMask2D : UIBehaviour, IClipper
    {
        protected RectMask2D()
        {
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            ClipperRegistry.Register(this);
        }

        protected override void OnDisable()
        {
            ClipperRegistry.Unregister(this);
            base.OnDisable();
        }

        internal Rect canvasRect
        {
            get
            {
                Canvas canvas = GetComponentInParent<Canvas>();
                return Clipping.CanvasRect(GetComponent<RectTransform>(), canvas);
            }
        }

        // Clips the graphics below it to its rect and its parent masks'.
        public virtual void PerformClipping()
        {
            List<RectMask2D> clippers = new List<RectMask2D>();
            MaskUtilities.GetRectMasksForClip(this, clippers);
            bool validRect;
            Rect clipRect = Clipping.FindCullAndClipWorldRect(clippers, out validRect);
            foreach (IClippable clippable in GetComponentsInChildren<IClippable>())
            {
                clippable.SetClipRect(clipRect, validRect);
                clippable.Cull(clipRect, validRect);
            }
        }

        // Raycasts hit only inside the mask's rect.
        public virtual bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera)
        {
            if (!isActiveAndEnabled)
                return true;
            return RectTransformUtility.RectangleContainsScreenPoint(GetComponent<RectTransform>(), sp, eventCamera);
        }
    }
}
