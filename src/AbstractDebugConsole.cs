/*
 * Base for debug menus: subclasses register named actions with Add, and Destroy later removes
 * every recorded name from the shared console menu.
 */
using System.Collections.Generic;

public abstract class AbstractDebugConsole {
    private List<string> names = new List<string>();

    protected void Add(string name, System.Action action) {
        names.Add(name);
        // The name is recorded even when no console exists, so Destroy still tries to remove it.
        if (JBConsole.instance != null)
            JBConsole.instance.Menu.Add(name, action);
    }

    public void Destroy() {
        if (JBConsole.instance != null) {
            var menu = JBConsole.instance.Menu;
            foreach (var n in names) {
                menu.Remove(n);
            }
        }
    }
}
