/*
 * Draws AbstractSpriteAnimation frames on a SpriteRenderer: frames set its sprite, RenderToNull
 * clears it, and TurnOn and TurnOff toggle the renderer's enabled flag; spriteRenderer must be
 * assigned in the inspector.
 */
using UnityEngine;

[RequireComponent(typeof(SpriteRenderer))]
public class SpriteAnimation : AbstractSpriteAnimation {
    [SerializeField]
    SpriteRenderer spriteRenderer;

    public override void RenderSprite(Sprite sprite) {
        spriteRenderer.sprite = sprite;
    }

    public override void RenderToNull() {
        spriteRenderer.sprite = null;
    }

    public override void TurnOff() {
        spriteRenderer.enabled = false;
    }

    public override void TurnOn() {
        spriteRenderer.enabled = true;
    }
}
