/*
 * Keeps the main camera's visible width fixed by rescaling its orthographic size every frame,
 * including in the editor.
 */
using UnityEngine;

[ExecuteInEditMode, RequireComponent(typeof(Camera))]
public class FixedWidthCamera : MonoBehaviour
{
    public float cameraHeight = 2;
    private void Update()
    {
        var aspectRatioWidth = 16.0f;
        var aspectRatioHeight = 9.0f;
        float aspectRatio = aspectRatioWidth / aspectRatioHeight;

        var currAspectRatio = Camera.main.aspect;
        float ratio = aspectRatio / currAspectRatio;
        // Size is cameraHeight·(16/9)/aspect, so 16:9 gives 2 and 4:3 gives about 2.67, keeping
        // the width at 2·cameraHeight·16/9.
        Camera.main.orthographicSize = cameraHeight * ratio;
    }
}
