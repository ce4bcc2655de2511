using UnityEngine;

/// <summary>
/// Runs in edit mode as well, so the clamp shows in the scene view.
/// </summary>
[ExecuteInEditMode]
public class CameraBounds : MonoBehaviour
{
    public Bounds bounds;
    public Camera boundCamera;
    /// <summary>
    /// Keeps the camera within specified <code>bounds</code>.
    /// Use at <code>LateUpdate()</code>
    /// </summary>
    void LateUpdate()
    {
        RefreshCameraBounds(boundCamera, bounds);
    }

    /// <summary>
    /// Keeps the camera within specified <code>bounds</code>.
    /// </summary>
    private static void RefreshCameraBounds(Camera boundCamera, Bounds bounds)
    {
        if (boundCamera == null)
            return;
                
        Bounds screenBounds = boundCamera.OrthographicBounds();

        float width = screenBounds.extents.x;           // Extents = sizeX / 2
        float height = screenBounds.extents.y;

        Vector3 pos = boundCamera.gameObject.transform.position;

        // The camera center is clamped inward by half the view size. For example, bounds x from 0
        // to 20 with half-width 5 keep x between 5 and 15. A view wider than the bounds gives min
        // greater than max.
        pos.x = Mathf.Clamp(pos.x, bounds.min.x + width, bounds.max.x - width);
        pos.y = Mathf.Clamp(pos.y, bounds.min.y + height, bounds.max.y - height);
        boundCamera.gameObject.transform.position = pos;
    }
}
