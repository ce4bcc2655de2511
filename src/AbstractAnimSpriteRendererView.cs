using UnityEngine;

/// <summary>
/// Frame-by-frame sprite playback drawn through a SpriteRenderer.
/// </summary>
public abstract class AbstractAnimSpriteRendererView : AbstractAnimSpritesView {
	[SerializeField] protected SpriteRenderer spriteRenderer;

	protected override void RenderSprite(Sprite sprite) {
		spriteRenderer.sprite = sprite;
	}

	protected override void RenderToNull() {
		spriteRenderer.sprite = null;
	}
}
