using DG.Tweening;
using UnityEngine;

/// <summary>
/// Grows the object to its changed scale, or brings it back to the scale it started with.
/// </summary>
public class ScaleAnimator : MonoBehaviour
{
	[SerializeField]
	private float changedScale = 1.2f;
	[SerializeField]
	private float duration = 0.2f;

	private Vector3 originalScale;

	private void Awake()
	{
		originalScale = transform.localScale;
	}

	public void ChangeScale()
	{
		AnimateTo(originalScale * changedScale);
	}

	public void ResetScale()
	{
		AnimateTo(originalScale);
	}

	private void AnimateTo(Vector3 scale)
	{
		DOTween.Kill(this);
		DOTween.To(() => transform.localScale, value => transform.localScale = value, scale, duration).SetId(this);
	}
}
