using DG.Tweening;
using UnityEngine;

/// <summary>
/// Makes a list item appear by growing its height from a given one to its own over resizeTime.
/// </summary>
public class ListItemAnimator : MonoBehaviour
{
	public float resizeTime = 0.3f;

	public void Appear(float fromHeight)
	{
		RectTransform rectTransform = (RectTransform)transform;
		float height = rectTransform.sizeDelta.y;
		rectTransform.sizeDelta = new Vector2(rectTransform.sizeDelta.x, fromHeight);
		DOTween.To(() => rectTransform.sizeDelta.y, value => rectTransform.sizeDelta = new Vector2(rectTransform.sizeDelta.x, value), height, resizeTime);
	}
}
