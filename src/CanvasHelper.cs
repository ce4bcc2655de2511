/*
 * Converts between canvas and world space: it projects a canvas point onto a RectTransform's plane
 * and measures a RectTransform's world bounds as a Rect.
 */
using UnityEngine;
using UnityEngine.UI;

public static class CanvasHelper
{
    public static Vector3 CanvasToWorldPoint(RectTransform rectTransform, Vector2 canvasPosition, Camera camera = null)
    {
        Vector3 v = Vector3.zero;
        RectTransformUtility.ScreenPointToWorldPointInRectangle(rectTransform, canvasPosition, camera, out v);
        return Camera.main.ScreenToWorldPoint(v);
    }

    public static Rect GetWorldRect(RectTransform rectTransform) 
    {
        Vector3[] v = new Vector3[4];
        rectTransform.GetWorldCorners(v);
        // Corners come bottom-left, top-left, top-right, bottom-right, so width spans corners 0 to
        // 2 and height corners 0 to 1.
        Rect r = new Rect(v[0].x, v[0].y, v[2].x - v[0].x, v[1].y - v[0].y);
        return r;
    }
}
