/*
 * Drives one bar segment's Image: Empty hides it, while Fill shows it and starts a pulse in which
 * the image grows and fades, then shrinks back to full opacity. Both stop any running pulse first,
 * so a late animation step cannot undo the new state.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

[RequireComponent(typeof(Image))]
public class CollectBarGrid : MonoBehaviour
{
    private Image fillImage;
    private Coroutine rountine;
    private float durationSeconds = 0.5f;
    private Vector3 origin;

    void Awake()
    {
        this.fillImage = GetComponent<Image>();
        // The starting scale is the rest size that every reset and pulse step multiplies from.
        this.origin = fillImage.transform.localScale;
    }

    public void Empty()
    {
        if (rountine != null)
        {
            StopCoroutine(rountine);
        }

        SetAlpha(0);
        this.fillImage.transform.localScale = origin;
    }

    public void Fill()
    {
        if (rountine != null)
        {
            StopCoroutine(rountine);
        }

        SetAlpha(1);
        fillImage.transform.localScale = origin;
        rountine = StartCoroutine(FillAnim(0.2f));
    }

    void SetAlpha(float alpha)
    {
        Color c = fillImage.color;
        c.a = alpha;
        fillImage.color = c;
    }

    /// <summary>
    /// With incremental 0.2, the first loop steps the scale from origin toward 1.8x while alpha
    /// drops from 1 toward 0.2. The second loop then walks back down, clamping at 0, so it ends at
    /// origin scale and full alpha; each step waits 0.05 s.
    /// </summary>
    private IEnumerator FillAnim(float incremental)
    {
        var accumulation = 0f;

        while (accumulation < 1)
        {
            this.fillImage.transform.localScale = origin * (1 + accumulation);
            SetAlpha(1 - accumulation);
            accumulation += incremental;
            yield return new WaitForSeconds(0.05f);
        }

        while (accumulation > 0)
        {
            accumulation -= incremental;
            if (accumulation < 0)
            {
                accumulation = 0;
            }
            this.fillImage.transform.localScale = origin * (1 + accumulation);
            SetAlpha(1 - accumulation);
            yield return new WaitForSeconds(0.05f);
        }
        this.fillImage.transform.localScale = origin;
        SetAlpha(1);
    }

}
