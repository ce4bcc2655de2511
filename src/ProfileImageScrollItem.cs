/*
 * Grows the item through its scale animator when selected and resets its scale when deselected.
 */
using UnityEngine;

public class ProfileImageScrollItem : SelectableScrollItem
{
	[SerializeField] ScaleAnimator scaleAnimator;

	public override bool selected {
		get {
			return base.selected;
		}
		set {
			base.selected = value;
			if (value) {
				scaleAnimator.ChangeScale();
			} else {
				scaleAnimator.ResetScale();
			}
		}
	}

}
