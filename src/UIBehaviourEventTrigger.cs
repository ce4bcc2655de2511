using UnityEngine.Events;
using UnityEngine.EventSystems;

/// <summary>
/// Passes a UI element's rect size changes on to listeners.
/// </summary>
public class UIBehaviourEventTrigger : UIBehaviour
{
	public UnityEvent onRectTransformDimensionsChange = new UnityEvent();

	protected override void OnRectTransformDimensionsChange()
	{
		onRectTransformDimensionsChange.Invoke();
	}
}
