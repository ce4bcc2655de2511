/*
 * A UI indicator whose sprite and size can be set; its RectTransform is fetched once and cached on
 * first use.
 */
using DG.Tweening;
using snake.gameconfig;
using UnityEngine;
using UnityEngine.UI;

public class DraggingIndicator : MonoBehaviour {
    [SerializeField]
    private Image image;

    public RectTransform rectTransform {
        get {
            if (m_RectTransform == null) {
                m_RectTransform = GetComponent<RectTransform> ();
            }
            return m_RectTransform;
        }
    }
    private RectTransform m_RectTransform;

    public void SetSprite (Sprite sprite) {
        image.sprite = sprite;
    }
    public void SetSize(Vector2 newSize) {
        // sizeDelta equals the rect's size only when its anchors meet at one point.
        rectTransform.sizeDelta = newSize;
    }
}
