using UnityEngine;

/// <summary>
/// Mirrors a UI element left to right (for left-handed controls), or puts it back.
/// </summary>
public class UIElementFlipper : MonoBehaviour
{
	[SerializeField]
	private RectTransform target;

	public void SetFlippedDirection()
	{
		Vector3 scale = target.localScale;
		target.localScale = new Vector3(-Mathf.Abs(scale.x), scale.y, scale.z);
	}

	public void ResetDirection()
	{
		Vector3 scale = target.localScale;
		target.localScale = new Vector3(Mathf.Abs(scale.x), scale.y, scale.z);
	}
}
