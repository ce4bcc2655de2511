/*
 * Moves this object onto the target's position every frame, in edit mode as well, optionally
 * keeping the offset measured in Awake. It also scales the object by how much the target's world
 * scale has changed since the reference scale was taken.
 */
using UnityEngine;

[ExecuteInEditMode]
public class FollowTransform : MonoBehaviour {
	public Transform targetTransform;
	public bool keepInitialOffset = false;
	
	private Transform m_Transform;
	private Vector3 initialOffset;
	private Vector3 targetOriginalScale = Vector3.one;
	private Vector3 originalScale;

    public FollowTransform()
    {
    }
    private void Awake () {
		m_Transform = transform;
		initialOffset = targetTransform.position - m_Transform.position;
		UpdateTargetScale ();
		originalScale = m_Transform.localScale;
	}
	
	// Use this for initialization
	private void Start () {
		UpdateTargetScale ();
	}

	/// <summary>
	/// Retakes the reference scale, so growth is measured from the target's current world scale.
	/// </summary>
	public void UpdateTargetScale(){
		targetOriginalScale = targetTransform.lossyScale;
	}
	
	// Update is called once per frame
	private void Update () {
	
		if (keepInitialOffset) {
			m_Transform.position = targetTransform.position + initialOffset;
		} else {
			m_Transform.position = targetTransform.position;
		}

		// A zero reference scale would divide by zero, so scaling is skipped in that case.
		if (targetOriginalScale.sqrMagnitude > 0) {
			// Ratio of magnitudes: a target going from (1,1,1) to (2,2,2) doubles the local scale
			// recorded in Awake.
			m_Transform.localScale = originalScale * (targetTransform.lossyScale.magnitude / targetOriginalScale.magnitude);
		}
	}
}
