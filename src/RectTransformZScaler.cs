/*
 * Keeps a RectTransform's z scale equal to its x scale times the root canvas scale factor, keeping
 * the sign z had when first read. The scale is recomputed on enable, on rect size changes and on
 * reparenting.
 */
using UnityEngine;
using UnityEngine.EventSystems;

[ExecuteInEditMode, RequireComponent(typeof(RectTransform))]
public class RectTransformZScaler : UIBehaviour {
	RectTransform thisTransform;
	Canvas thisCanvas;
	
	int direction;
	
	public RectTransform rectTransform {
		get {
			if(thisTransform == null) {
				thisTransform = GetComponent<RectTransform>();
				// Sign is captured once, on first access; thisTransform is already set, so this
				// read does not recurse.
				direction = (int)Mathf.Sign(rectTransform.localScale.z);
			}
			
			return thisTransform;
		}
	}
	
	public Canvas canvas {
		get {
			if(thisCanvas == null) thisCanvas = GetComponentInParent<Canvas>();

			return thisCanvas;
		}
	}

	public virtual void UpdateScale() {
		if(canvas != null) {
			Vector3 localScale = rectTransform.localScale;
			// Example: x 2, scale factor 1.5, negative original z gives z = -3.
			localScale.z = direction * localScale.x * canvas.rootCanvas.scaleFactor;
			rectTransform.localScale = localScale;
		}
	}
	
	protected override void OnRectTransformDimensionsChange() {
		UpdateScale();
	}

	protected override void OnEnable() {
		UpdateScale();
	}

	protected override void OnTransformParentChanged() {
		// The cached canvas is cleared because a new parent may sit under a different canvas.
		thisCanvas = null;
		UpdateScale();
	}
}
