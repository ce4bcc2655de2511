using UnityEngine;

/// <summary>
/// Useful camera extensions.
/// </summary>
public static class CameraExtensions {
    /// <summary>
    /// Calculates the bounds of a camera.
    /// Use .center and .size to get size and position.
    /// </summary>
    /// <param name="camera">Camera for bounds</param>
    public static Bounds OrthographicBounds(this Camera camera) {
        // Uses the screen aspect, not camera.aspect, so it is only right for a full-screen camera.
        float screenAspect = (float)Screen.width / Screen.height;
        // orthographicSize is half the height, so a size of 5 gives a height of 10.
        float cameraHeight = camera.orthographicSize * 2;
        Bounds bounds = new Bounds(
            camera.transform.position,
            new Vector3(cameraHeight * screenAspect, cameraHeight, 0));
        return bounds;
    }
}
