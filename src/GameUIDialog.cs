/*
 * Abstract dialog base requiring subclasses to take dependencies from GlobalContext.
 */
using common;
using common.unity;
using UnityEngine;


public abstract class GameUIDialog : UIDialog
{
    public abstract void InitDependencies(GlobalContext globalContext);
}
