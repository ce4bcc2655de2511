/*
 * Holds the icon image and pointer transform that Indicator drives.
 */
using UnityEngine;
using UnityEngine.UI;

public class IndicatorParameters : MonoBehaviour
{
    public Image icon;
    public RectTransform pointer;
}
