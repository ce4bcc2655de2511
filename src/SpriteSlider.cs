/*
 * Drives a fill transform's local X scale from a value eased through a SmoothedFloat, and runs in
 * edit mode as well as play mode.
 */
using UnityEngine;

[ExecuteInEditMode]
public class SpriteSlider : MonoBehaviour
{
    [SerializeField]
    Transform sliderFill;

    [SerializeField]
    private float m_MinValue = 0.0f;

    public float minValue {
        get {
            return m_MinValue;
        }
        set {
            m_MinValue = value;
        }
    }

    [SerializeField]
    private float m_MaxValue = 1.0f;

    public float maxValue {
        get {
            return m_MaxValue;
        }
        set {
            m_MaxValue = value;
        }
    }

    [SerializeField]
    SmoothedFloat smoothedSliderValue = new SmoothedFloat (0.0f);

    [SerializeField]
    private float m_Value = 0.5f;

    public float value {
        get {
            return m_Value;
        }
        set {
            // The fill width comes from the smoothed value, not the target: with min 0, max 2 and
            // smoothed 0.5, InverseLerp gives 0.25, and results outside the range clamp to 0 or 1.
            m_Value = value;
            smoothedSliderValue.UpdateValue (value);
            var size = sliderFill.localScale;
            size.x = Mathf.InverseLerp (minValue, maxValue, smoothedSliderValue.smoothedValue);
            sliderFill.localScale = size;
        }
    }

    public void SetValueWithoutSmoothing (float newValue)
    {
        m_Value = newValue;
        smoothedSliderValue.UpdateWithoutSmoothing (newValue);
        var size = sliderFill.localScale;
        size.x = Mathf.InverseLerp (minValue, maxValue, smoothedSliderValue.smoothedValue);
        sliderFill.localScale = size;
    }

    void Update ()
    {
        // Reassigning the value each frame re-sizes the fill from the current smoothed value while
        // smoothing advances.
        value = m_Value;
        if (smoothedSliderValue.smoothingInProgress)
            smoothedSliderValue.UpdateSmoothing ();
    }
} // SpriteSlider
