using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Turns a shown model around its vertical axis as the player drags across it; ResetRotation
/// brings it back to how it started.
/// </summary>
public class UIElementRotator : MonoBehaviour, IDragHandler
{
	[SerializeField]
	private Transform target;
	[SerializeField]
	private float degreesPerPixel = 0.5f;

	private Quaternion initialRotation;

	private void Awake()
	{
		initialRotation = target.localRotation;
	}

	public void OnDrag(PointerEventData eventData)
	{
		target.Rotate(new Vector3(0f, -eventData.delta.x * degreesPerPixel, 0f));
	}

	public void ResetRotation()
	{
		target.localRotation = initialRotation;
	}
}
