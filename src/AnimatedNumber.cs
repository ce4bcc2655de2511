/*
 * Shows an integer as text placed over another TextMeshPro label, then plays the opacity animation
 * on the required component. Callers may set color or font, then call Init once, and can read
 * animationDuration to learn how long the default clip runs.
 */
using common.unity;
using UnityEngine;
using TMPro;

[RequireComponent(typeof(RectTransformOpacityAnimation))]
public class AnimatedNumber : MonoBehaviour
{
    [SerializeField]
    private RectTransformOpacityAnimation animation;
    [SerializeField]
    private TextMeshProUGUI text;

    public Color color
    {
        get { return text.color; }
        set { text.color = value; }
    }

    public TMP_FontAsset fontAsset
    {
        get
        {
            return text.font;
        }

        set
        {
            text.font = value;
        }
    }

    public float animationDuration
    {
        get
        {
            return animation.GetDefaultClipDuration();
        }
    }

    public void Init(TextMeshProUGUI textToAnimateFrom, int value)
    {
        text.fontSize = textToAnimateFrom.fontSize;

        Transform tr = transform;
        // Parenting with worldPositionStays false keeps this object's local layout, and the world
        // position is then copied so the number lands on the source label.
        tr.SetParent(textToAnimateFrom.transform.parent, false);
        tr.position = textToAnimateFrom.transform.position;
        
        text.text = value.ToString();
        animation.Play();
    }
}
