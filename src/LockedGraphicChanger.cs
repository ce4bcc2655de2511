using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows an image's locked sprite while its item is locked, and its own sprite otherwise.
/// </summary>
public class LockedGraphicChanger : MonoBehaviour
{
	[SerializeField]
	private Image image;
	[SerializeField]
	private Sprite lockedSprite;

	public bool locked
	{
		set { image.overrideSprite = value ? lockedSprite : null; }
	}
}
