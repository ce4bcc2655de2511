/*
 * Shows a native popup with one button. The optional callback runs on button press and on dismiss,
 * and the latest popup is held in a static field.
 */
using UnityEngine;

public class MNPopupHelper {

  private static MNPopup popup;

	public static void ShowMNPopup(string title, string message, string buttonText, MNPopup.MNPopupAction action = null) {
	  popup = new MNPopup(title, message);
	  popup.AddAction(buttonText, () => {
	    if (action != null) {
	      action();
	    }
	  });

	  popup.AddDismissListener(() => {
	    if (action != null) {
	      action();
	    }
	  });
	  popup.Show();
	}
}
