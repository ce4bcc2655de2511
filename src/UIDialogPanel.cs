using UnityEngine;

/// <summary>
/// A part of MainDialog (top bar, menu bar, profile area); InitDialogPanel hands it the context and
/// the dialog, then InitPanel sets it up.
/// </summary>
public abstract class UIDialogPanel : MonoBehaviour
{
	protected GlobalContext globalContext;
	protected MainDialog mainDialog;

	public void InitDialogPanel(GlobalContext globalContext, MainDialog mainDialog)
	{
		this.globalContext = globalContext;
		this.mainDialog = mainDialog;
		InitPanel();
	}

	protected abstract void InitPanel();

	protected virtual void Start()
	{
	}

	protected virtual void Update()
	{
	}
}
