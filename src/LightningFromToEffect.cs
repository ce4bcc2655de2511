/*
 * Draws a line between two transforms and refreshes it every frame. Init must run before the
 * object is enabled, because OnEnable starts the coroutine only if both endpoints are already set
 * and active. OnDisable stops the coroutine.
 */
using UnityEngine;
using System.Collections;

public class LightningFromToEffect : MonoBehaviour {

	[SerializeField]
	private LineRenderer lineRenderer;

	private Transform fromObject;
	private Transform toObject;

	[SerializeField]
	private int zindex = -2;

	// Use this for initialization
	public void Init (Transform from, Transform to) {
		fromObject = from;
		toObject = to;
	}

	void OnEnable() {
		if (ShouldDisplayLightning()) {
			StartCoroutine(UpdateLightning());
		}
	}

	void OnDisable() {
		StopAllCoroutines();
	}

	IEnumerator UpdateLightning() {
		lineRenderer.enabled = true;
		Vector3[] positions = new Vector3[2];
		while (true) {
			// Once an endpoint goes inactive it is cleared for good, and its last position stays
			// in the array.
			if (fromObject != null && ! fromObject.Equals(null) && !fromObject.gameObject.activeInHierarchy) {
				fromObject = null;
			}
			if (toObject != null && !toObject.Equals(null) && !toObject.gameObject.activeInHierarchy) {
				toObject = null;
			}
			if (fromObject != null && !fromObject.Equals(null)) {
				// Only x and y follow the transform, while z is fixed at zindex, which defaults to
				// -2.
				positions[0] = new Vector3(fromObject.position.x, fromObject.position.y, zindex);
			}
			if (toObject != null && !toObject.Equals(null)) {
				positions[1] = new Vector3(toObject.position.x, toObject.position.y, zindex);
			}
			lineRenderer.SetPositions(positions);
			yield return null;
		}
	}

	private bool ShouldDisplayLightning() {
		return fromObject != null 
			&& fromObject.gameObject.activeInHierarchy 
				&& toObject != null 
					&& toObject.gameObject.activeInHierarchy;
	}
}
