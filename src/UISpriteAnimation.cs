/*
 * Draws AbstractSpriteAnimation frames on a UI Image: frames set image.sprite, RenderToNull clears
 * it, and TurnOn and TurnOff toggle the Image's enabled flag.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
public class UISpriteAnimation : AbstractSpriteAnimation {
    [SerializeField]
    Image image;

    public override void RenderSprite(Sprite sprite) {
        image.sprite = sprite;
    }

    public override void RenderToNull() {
        image.sprite = null;
    }

    public override void TurnOff() {
        image.enabled = false;
    }

    public override void TurnOn() {
        image.enabled = true;
    }
}
