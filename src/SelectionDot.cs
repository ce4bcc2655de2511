using DG.Tweening;
using UnityEngine;

/// <summary>
/// A page dot: the selected look or the plain one, switched at once or faded.
/// </summary>
public class SelectionDot : MonoBehaviour
{
	[SerializeField]
	private CanvasGroup selectedGraphic;
	[SerializeField]
	private float fadeTime = 0.2f;

	public void SetSelected(bool selected, bool animate)
	{
		float alpha = selected ? 1f : 0f;
		DOTween.Kill(this);
		if (animate)
		{
			DOTween.To(() => selectedGraphic.alpha, value => selectedGraphic.alpha = value, alpha, fadeTime).SetId(this);
		}
		else
		{
			selectedGraphic.alpha = alpha;
		}
	}
}
