/*
 * Declares a dialog with the ID "UITransitionDialog" that answers true to IsCloseByDestroy and
 * takes nothing from the global context.
 */
using UnityEngine;

public class UITransitionDialog : GameUIDialog
{
	#region IDependent implementation

	public override void InitDependencies(GlobalContext globalContext)
	{
	}

    #endregion

    public override bool IsCloseByDestroy()
    {
        return true;
    }
    public override string GetDialogID()
    {
        return "UITransitionDialog";
    }
	
}
