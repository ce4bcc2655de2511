using common.unity;

/// <summary>
/// A dialog of the battle screen; it takes its services from the battle's context (GameUIDialog is
/// its twin for the global context).
/// </summary>
public abstract class BattleUIDialog : UIDialog
{
	public abstract void InitDependencies(BattleContext battleContext);
}
