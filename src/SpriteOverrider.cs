using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Switches an image between its own sprite and an alternative one (e.g. every other list row).
/// </summary>
public class SpriteOverrider : MonoBehaviour
{
	[SerializeField]
	private Image image;
	[SerializeField]
	private Sprite overrideSprite;

	public bool useOverrideSprite
	{
		set { image.overrideSprite = value ? overrideSprite : null; }
	}
}
