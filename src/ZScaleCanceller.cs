/*
 * Keeps an object's local Z scale at the inverse of its parent canvas's scale factor, so a factor
 * of 2 gives a Z of 0.5. It runs in edit mode too, and recomputes when it is enabled, when its
 * rect size changes and when its parent changes.
 */
using UnityEngine;
using UnityEngine.EventSystems;

[ExecuteInEditMode]
public class ZScaleCanceller : UIBehaviour
{
	public Transform thisTransform
	{
		get
		{
			if (m_Transform == null)
				m_Transform = GetComponent<Transform>();
			return m_Transform;
		}
	}

	private Transform m_Transform;
	private Canvas thisCanvas;

	public Canvas canvas
	{
		get
		{
			if (thisCanvas == null)
				thisCanvas = GetComponentInParent<Canvas>();
			return thisCanvas;
		}
	}

	private void OnRectTransformDimensionsChange()
	{
		UpdateScale();
	}

	public virtual void UpdateScale()
	{
		if (canvas != null)
		{
			Vector3 newScale = thisTransform.localScale;
			newScale.z = 1f / canvas.scaleFactor;
			thisTransform.localScale = newScale;
		}
	}

	protected override void OnTransformParentChanged()
	{
		// The cleared cache makes the canvas getter look up the nearest parent canvas again.
		thisCanvas = null;
		UpdateScale();
	}

	protected override void OnEnable()
	{
		UpdateScale();
	}
}
