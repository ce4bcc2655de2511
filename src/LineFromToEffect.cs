/*
 * Draws a two-point line between two transforms at a fixed z and turns itself off once either end
 * is gone or inactive. Init must set the ends before the object is enabled, because OnEnable is
 * where the point array is made. After any disable, Init is needed again.
 */
using UnityEngine;

public class LineFromToEffect : MonoBehaviour
{
    [SerializeField]
    private LineRenderer lineRenderer;

    private Transform fromObject;
    private Transform toObject;

    private bool isInited = false;
    private Vector3[] positions;

    [SerializeField]
    private int zindex = -2;
    public void Init(Transform from, Transform to)
    {
        fromObject = from;
        toObject = to;
        isInited = true;
    }

    private void OnEnable()
    {
        // The line is switched on only when both ends are already active; otherwise it stays
        // hidden and positions stays null.
        if (isInited && ShouldDisplayLightning())
        {
            lineRenderer.enabled = true;
            positions = new Vector3[2];
        }
    }

    /// <summary>
    /// Clearing isInited here means a reused instance draws nothing until Init is called again.
    /// </summary>
    private void OnDisable()
    {
        isInited = false;
        lineRenderer.enabled = false;
        positions = null;
    }

    private void Update()
    {
        if (!isInited)
        {
            return;
        }

        if (ShouldDisplayLightning())
        {
            if (
                fromObject != null && !fromObject.Equals(null)
                && !fromObject.gameObject.activeInHierarchy)
            {
                fromObject = null;
            }

            if (
                toObject != null && !toObject.Equals(null)
                && !toObject.gameObject.activeInHierarchy)
            {
                toObject = null;
            }
            
            if (fromObject != null && !fromObject.Equals(null))
            {
                // x and y come from the end transform, while z is always zindex (default -2), so
                // both points lie in one depth plane.
                positions[0] = new Vector3(fromObject.position.x, fromObject.position.y, zindex);
            }
            
            if (toObject != null && !toObject.Equals(null))
            {
                positions[1] = new Vector3(toObject.position.x, toObject.position.y, zindex);
            }
            
            lineRenderer.SetPositions(positions);
        }
        else
        {
            // When an end is gone or inactive, the line clears its state and deactivates its own
            // GameObject, which also runs OnDisable.
            isInited = false;
            lineRenderer.enabled = false;
            positions = null;
            gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Both ends must be non-null and active in the hierarchy; if one end is missing, the whole
    /// line is hidden.
    /// </summary>
    private bool ShouldDisplayLightning()
    {
        return fromObject != null && fromObject.gameObject.activeInHierarchy
            && toObject != null && toObject.gameObject.activeInHierarchy;
    }
}
