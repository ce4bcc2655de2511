using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Content of a popup dialog (PopUpDialog hosts it). Closing runs the close actions that the
/// dialog and the callers have added; the dialog destroys the popup's object.
/// </summary>
public abstract class UIPopup : MonoBehaviour
{
	[SerializeField]
	private RectTransform titleObjects;

	private List<Action> closeActions = new List<Action>();

	public virtual void InitDependencies(GlobalContext globalContext)
	{
	}

	public virtual string GetPopupID()
	{
		return GetType().Name;
	}

	/// <summary>
	/// The actions run in the order they were added, each once; an action added while closing
	/// waits for the next Close.
	/// </summary>
	public virtual void Close()
	{
		List<Action> actions = new List<Action>(closeActions);
		closeActions.Clear();
		for (int i = 0; i < actions.Count; i++)
		{
			actions[i]();
		}
	}

	public void AddCloseAction(Action closeAction)
	{
		closeActions.Add(closeAction);
	}

	public void RemoveCloseAction(Action closeAction)
	{
		closeActions.Remove(closeAction);
	}

	public virtual void OnBackgroundClicked()
	{
		Close();
	}

	public RectTransform GetTitleObjects()
	{
		return titleObjects;
	}
}
