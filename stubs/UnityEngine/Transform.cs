// Stand-in for Unity's engine API (UnityEngine.Transform, RectTransform): hierarchy, siblings, local and world
// position, rotation and scale (world = parent rotation * (parent lossy scale * local) + parent position);
// RectTransform keeps anchors, pivot, sizeDelta and anchoredPosition as plain state and computes rect from them.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentField;
        internal Vector3 localPositionField;
        Quaternion localRotationField = Quaternion.identity;
        Vector3 localScaleField = Vector3.one;

        internal Transform() { }

        internal void CopyLocalState(Transform other)
        {
            localRotationField = other.localRotationField;
            localScaleField = other.localScaleField;
            var rt = this as RectTransform;
            var ort = other as RectTransform;
            if (rt != null && ort != null) { localPositionField = other.localPositionField; rt.CopyRectState(ort); }
            else localPosition = other.localPosition;
        }

        // ---- hierarchy ----
        public Transform parent
        {
            get { return parentField; }
            set { SetParent(value); }
        }

        public Transform root
        {
            get
            {
                var t = this;
                while (t.parentField != null) t = t.parentField;
                return t;
            }
        }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index) { return children[index]; }

        public IEnumerator GetEnumerator() { return new List<Transform>(children).GetEnumerator(); }

        public void SetParent(Transform p) { SetParent(p, true); }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (ReferenceEquals(p, parentField)) return;
            for (var t = p; t != null; t = t.parentField)
                if (ReferenceEquals(t, this)) { Debug.LogError("Cannot make a transform its own ancestor"); return; }
            var wasActive = gameObject.activeInHierarchy;
            Vector3 pos = position, scale = lossyScale;
            Quaternion rot = rotation;
            Detach();
            AttachTo(p);
            if (worldPositionStays)
            {
                rotation = rot;
                position = pos;
                var ps = p != null ? p.lossyScale : Vector3.one;
                localScaleField = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
            }
            var nowActive = gameObject.activeInHierarchy;
            if (!wasActive && nowActive) gameObject.ActivateTree();
            else if (wasActive && !nowActive) gameObject.DeactivateTree();
            if (nowActive) PlayerLoop.SendMessageInChildren(this, "OnTransformParentChanged");
            if (nowActive) PlayerLoop.SendMessageInChildren(this, "OnCanvasHierarchyChanged");
        }

        static float Div(float a, float b) { return b == 0f ? 0f : a / b; }

        internal void Detach()
        {
            if (parentField != null) parentField.children.Remove(this);
            parentField = null;
        }

        internal void AttachTo(Transform p)
        {
            parentField = p;
            if (p != null) p.children.Add(this);
        }

        /// <summary>
        /// A transform without a parent always reports 0 here, and SetSiblingIndex below does
        /// nothing for it. In Unity, a root object's sibling index is its place among the scene's
        /// root objects, and setting it reorders them.
        /// </summary>
        public int GetSiblingIndex() { return parentField != null ? parentField.children.IndexOf(this) : 0; }

        public void SetSiblingIndex(int index)
        {
            if (parentField == null) return;
            var list = parentField.children;
            list.Remove(this);
            list.Insert(Mathf.Clamp(index, 0, list.Count), this);
        }

        public void SetAsFirstSibling() { SetSiblingIndex(0); }

        public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }

        // ---- local state ----
        public virtual Vector3 localPosition
        {
            get { return localPositionField; }
            set { localPositionField = value; }
        }

        public Quaternion localRotation
        {
            get { return localRotationField; }
            set { localRotationField = value; }
        }

        public Vector3 localScale
        {
            get { return localScaleField; }
            set { localScaleField = value; }
        }

        public Vector3 localEulerAngles
        {
            get { return localRotationField.eulerAngles; }
            set { localRotationField = Quaternion.Euler(value); }
        }

        // ---- world state ----
        public Vector3 position
        {
            get { return parentField != null ? parentField.TransformPoint(localPosition) : localPosition; }
            set { localPosition = parentField != null ? parentField.InverseTransformPoint(value) : value; }
        }

        public Quaternion rotation
        {
            get { return parentField != null ? parentField.rotation * localRotationField : localRotationField; }
            set { localRotationField = parentField != null ? Quaternion.Inverse(parentField.rotation) * value : value; }
        }

        public Vector3 lossyScale
        {
            get { return parentField != null ? Vector3.Scale(parentField.lossyScale, localScaleField) : localScaleField; }
        }

        public Vector3 up { get { return rotation * Vector3.up; } set { rotation = Quaternion.FromToRotation(Vector3.up, value); } }
        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 pos, scale;
            Quaternion rot;
            World(out pos, out rot, out scale);
            return pos + rot * Vector3.Scale(scale, p);
        }

        // position, rotation and lossyScale together, in one walk up the hierarchy
        internal void World(out Vector3 pos, out Quaternion rot, out Vector3 scale)
        {
            Rect? rect;
            World(out pos, out rot, out scale, out rect);
        }

        // and a rect transform's rect (null for a plain transform), each level's from its parent's
        internal void World(out Vector3 pos, out Quaternion rot, out Vector3 scale, out Rect? rect)
        {
            var rt = this as RectTransform;
            if (parentField == null)
            {
                pos = localPosition; rot = localRotationField; scale = localScaleField;
                rect = rt != null ? rt.rect : (Rect?)null;
                return;
            }
            Rect? parentRect;
            parentField.World(out pos, out rot, out scale, out parentRect);
            if (rt != null && rt.ParentRect == null) parentRect = null;
            pos = pos + rot * Vector3.Scale(scale, rt != null ? rt.LocalPositionIn(parentRect) : localPosition);
            rot = rot * localRotationField;
            scale = Vector3.Scale(scale, localScaleField);
            rect = rt != null ? rt.RectIn(parentRect) : (Rect?)null;
        }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 pos, s;
            Quaternion rot;
            World(out pos, out rot, out s);
            return InverseTransformPoint(pos, rot, s, p);
        }

        // InverseTransformPoint of each point, the hierarchy walked once
        internal void InverseTransformPoints(Vector3[] points)
        {
            Vector3 pos, s;
            Quaternion rot;
            World(out pos, out rot, out s);
            for (int i = 0; i < points.Length; i++) points[i] = InverseTransformPoint(pos, rot, s, points[i]);
        }

        static Vector3 InverseTransformPoint(Vector3 pos, Quaternion rot, Vector3 s, Vector3 p)
        {
            var local = Quaternion.Inverse(rot) * (p - pos);
            return new Vector3(Div(local.x, s.x), Div(local.y, s.y), Div(local.z, s.z));
        }

        public void Rotate(Vector3 eulers) { localRotationField = localRotationField * Quaternion.Euler(eulers); }

    }

    public sealed class RectTransform : Transform
    {
        Vector2 anchorMinField = new Vector2(0.5f, 0.5f);
        Vector2 anchorMaxField = new Vector2(0.5f, 0.5f);
        Vector2 pivotField = new Vector2(0.5f, 0.5f);
        Vector2 sizeDeltaField = new Vector2(100f, 100f);
        Vector2 anchoredPositionField;

        internal void CopyRectState(RectTransform o)
        {
            anchorMinField = o.anchorMinField;
            anchorMaxField = o.anchorMaxField;
            pivotField = o.pivotField;
            sizeDeltaField = o.sizeDeltaField;
            anchoredPositionField = o.anchoredPositionField;
        }

        public Vector2 anchorMin { get { return anchorMinField; } set { if (value != anchorMinField) { anchorMinField = value; DimensionsChanged(); } } }
        public Vector2 anchorMax { get { return anchorMaxField; } set { if (value != anchorMaxField) { anchorMaxField = value; DimensionsChanged(); } } }
        public Vector2 sizeDelta { get { return sizeDeltaField; } set { if (value != sizeDeltaField) { sizeDeltaField = value; DimensionsChanged(); } } }
        public Vector2 anchoredPosition { get { return anchoredPositionField; } set { anchoredPositionField = value; } }

        public Vector2 pivot { get { return pivotField; } set { if (value != pivotField) { pivotField = value; DimensionsChanged(); } } }

        // as in Unity: the object's scripts hear OnRectTransformDimensionsChange, and so do children stretched over it
        void DimensionsChanged()
        {
            if (!gameObject.activeInHierarchy) return;
            PlayerLoop.SendMessageToObject(gameObject, "OnRectTransformDimensionsChange");
            foreach (var child in children.ToArray())
            {
                var rt = child as RectTransform;
                if (rt != null && (rt.anchorMinField.x != rt.anchorMaxField.x || rt.anchorMinField.y != rt.anchorMaxField.y)) rt.DimensionsChanged();
            }
        }

        internal RectTransform ParentRect { get { return parent as RectTransform; } }

        Rect? ParentRectRect { get { var p = ParentRect; return p != null ? p.rect : (Rect?)null; } }

        // the anchor reference point of this rect's pivot, in the parent's local space (the parent's rect, null for none)
        Vector2 AnchorReferenceIn(Rect? parentRect)
        {
            if (!parentRect.HasValue) return Vector2.zero;
            var pr = parentRect.Value;
            return new Vector2(pr.xMin + pr.width * Mathf.Lerp(anchorMinField.x, anchorMaxField.x, pivotField.x),
                               pr.yMin + pr.height * Mathf.Lerp(anchorMinField.y, anchorMaxField.y, pivotField.y));
        }

        internal Vector3 LocalPositionIn(Rect? parentRect)
        {
            var a = AnchorReferenceIn(parentRect) + anchoredPositionField;
            return new Vector3(a.x, a.y, localPositionField.z);
        }

        public override Vector3 localPosition
        {
            get { return LocalPositionIn(ParentRectRect); }
            set
            {
                anchoredPositionField = (Vector2)value - AnchorReferenceIn(ParentRectRect);
                localPositionField = value;
            }
        }

        public Rect rect { get { return RectIn(ParentRectRect); } }

        internal Rect RectIn(Rect? parentRect)
        {
            var size = sizeDeltaField;
            if (parentRect.HasValue)
            {
                var ps = parentRect.Value.size;
                size += new Vector2(ps.x * (anchorMaxField.x - anchorMinField.x), ps.y * (anchorMaxField.y - anchorMinField.y));
            }
            return new Rect(-pivotField.x * size.x, -pivotField.y * size.y, size.x, size.y);
        }

        public void GetLocalCorners(Vector3[] corners) { GetCorners(rect, corners); }

        static void GetCorners(Rect r, Vector3[] corners)
        {
            corners[0] = new Vector3(r.xMin, r.yMin, 0f);
            corners[1] = new Vector3(r.xMin, r.yMax, 0f);
            corners[2] = new Vector3(r.xMax, r.yMax, 0f);
            corners[3] = new Vector3(r.xMax, r.yMin, 0f);
        }

        public void GetWorldCorners(Vector3[] corners)
        {
            Vector3 pos, scale;
            Quaternion rot;
            Rect? r;
            World(out pos, out rot, out scale, out r);
            GetCorners(r.Value, corners);
            for (int i = 0; i < 4; i++) corners[i] = pos + rot * Vector3.Scale(scale, corners[i]);
        }
    }
}
