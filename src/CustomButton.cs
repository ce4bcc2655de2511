/*
 * Extends Button so that each selection-state change is also raised through onStateChanged as a
 * ButtonSelectionState, which ButtonTransition listens to.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class CustomButton : Button {

	[SerializeField]
	public ButtonStateChangedEvent onStateChanged = new ButtonStateChangedEvent();
	[System.Serializable]
	public class ButtonStateChangedEvent : UnityEvent<ButtonSelectionState> {}

	protected override void DoStateTransition(SelectionState state, bool instant)
	{
		// The base transition runs first. States not listed in the switch raise no event.
		base.DoStateTransition(state, instant);

		switch (state)
		{
			case SelectionState.Normal:
				onStateChanged.Invoke(ButtonSelectionState.Normal);
				break;
			case SelectionState.Highlighted:
				onStateChanged.Invoke(ButtonSelectionState.Highlighted);
				break;
			case SelectionState.Pressed:
				onStateChanged.Invoke(ButtonSelectionState.Pressed);
				break;
			case SelectionState.Disabled:
				onStateChanged.Invoke(ButtonSelectionState.Disabled);
				break;;
		}
	}
}
