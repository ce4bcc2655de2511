/// <summary>
/// The selection states CustomButton passes on to its listeners.
/// </summary>
public enum ButtonSelectionState
{
	Normal,
	Highlighted,
	Pressed,
	Disabled
}
