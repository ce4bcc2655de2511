// Stand-in for Mobile Native Popups (MNPopup): a native alert with buttons. Nothing is drawn; the
// popup keeps its title, message, button actions and dismiss listeners, and Show makes it the
// popup on screen (current), replacing the one before.
using System.Collections.Generic;

public class MNPopup
{
    public delegate void MNPopupAction();

    public static MNPopup current;

    public readonly string title;
    public readonly string message;
    public readonly List<KeyValuePair<string, MNPopupAction>> actions = new List<KeyValuePair<string, MNPopupAction>>();
    public readonly List<MNPopupAction> dismissListeners = new List<MNPopupAction>();

    public MNPopup(string title, string message)
    {
        this.title = title;
        this.message = message;
    }

    public void AddAction(string buttonTitle, MNPopupAction action)
    {
        actions.Add(new KeyValuePair<string, MNPopupAction>(buttonTitle, action));
    }

    public void AddDismissListener(MNPopupAction listener)
    {
        dismissListeners.Add(listener);
    }

    public void Show()
    {
        current = this;
    }
}
