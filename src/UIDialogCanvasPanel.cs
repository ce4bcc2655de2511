using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A page of MainDialog on its own canvas: it fades through its canvas group, and a disabled page
/// is neither drawn nor takes input.
/// </summary>
public abstract class UIDialogCanvasPanel : UIDialogPanel
{
	private Canvas canvas;
	private GraphicRaycaster raycaster;
	private CanvasGroup canvasGroup;

	public void InitCanvas()
	{
		canvas = GetComponent<Canvas>();
		raycaster = GetComponent<GraphicRaycaster>();
		canvasGroup = GetComponent<CanvasGroup>();
		if (canvasGroup == null)
		{
			canvasGroup = gameObject.AddComponent<CanvasGroup>();
		}
	}

	public void SetAlpha(float alpha)
	{
		canvasGroup.alpha = alpha;
	}

	public float GetAlpha()
	{
		return canvasGroup.alpha;
	}

	public virtual void SetEnabled(bool isEnabled)
	{
		if (canvas != null)
		{
			canvas.enabled = isEnabled;
		}
		if (raycaster != null)
		{
			raycaster.enabled = isEnabled;
		}
	}

	public virtual bool HasNotifications()
	{
		return false;
	}

	public virtual void UpdateNotifications()
	{
	}
}
