/*
 * Runs the root of the UI. It registers dialogs in the inherited dialog map, opens game, battle
 * and main dialogs with the matching context, and opens popups inside PopUpDialog containers.
 * InitDependencies has to run first, because globalContext and prefabPool feed dialog
 * initialisation and prefab lookups. Plain popups open in the deepest container of the childPopup
 * chain. The AsChild methods instead attach a fresh container under the one showing a given popup
 * ID.
 */
using common.unity;
using UnityEngine;
using UnityEngine.UI;
using System;

public class RootUI : AbstractRootUI
{
	/// <summary>
	/// Set in InitDependencies and passed to the game dialogs and popup containers opened here.
	/// </summary>
	private GlobalContext globalContext;
	/// <summary>
	/// Returned by GetPrefabPool; it is null until InitDependencies runs.
	/// </summary>
	private PrefabPool prefabPool;

	public MusicPlayer musicPlayer { get { return m_MusicPlayer; } }
	public ParticleCurrencyAnimator particleAnimator { get { return m_ParticleAnimator; } }
	public MessageDisplayer messageDisplayer { get { return m_MessageDisplayer; } }

	[Header("Net")]
	[SerializeField] public NetPanel netPanel;

	[SerializeField] MusicPlayer m_MusicPlayer;
	[SerializeField] ParticleCurrencyAnimator m_ParticleAnimator;
	[SerializeField] MessageDisplayer m_MessageDisplayer;

	public void InitDependencies(GlobalContext globalContext)
	{
		this.globalContext = globalContext;
		prefabPool = globalContext.prefabPool;
		// The music player is initialised with the local player taken from the same context.
		m_MusicPlayer.Init(globalContext.GetLocalPlayer());
	}

	protected override PrefabPool GetPrefabPool()
	{
		return prefabPool;
	}

	public void BindDialog(UIDialog dialog)
	{
		var dialogID = dialog.GetDialogID();
		// The dialog is registered under its ID only once. A second bind with the same ID keeps
		// the first instance in the map, but this instance is still rewired and reparented.
		if (!dialogs.ContainsKey(dialogID))
			dialogs.Add(dialogID, dialog);
		// Plain assignment replaces any earlier Closed handler, so closing goes through
		// CloseDialog.
		dialog.Closed = CloseDialog;

		// Passing false keeps the dialog's local layout instead of preserving its world position
		// under the new parent.
		dialog.gameObject.transform.SetParent(dialogHuds.transform, false);
	}

	public T ShowDialogByDefault<T>(string prefabName) where T : GameUIDialog
	{
		// The open state is read before ShowDialog, so InitDependencies runs only when the dialog
		// was not already open. A second call on an open dialog returns it without
		// re-initialising.
		var isDialogOpen = IsDialogOpen(prefabName);
		var dialog = ShowDialog<T>(prefabName);
		if (!isDialogOpen)
			dialog.InitDependencies(globalContext);
		return dialog;
	}

	public T ShowBattleDialog<T>(string prefabName, BattleContext battleContext) where T : BattleUIDialog
	{
		var dialog = ShowDialog<T>(prefabName);
		// Battle dialogs are re-initialised with the battle context on every show, unlike
		// ShowDialogByDefault.
		dialog.InitDependencies(battleContext);
		return dialog;
	}

	public T ShowBattleDialogBelowCurrent<T>(string prefabName, BattleContext battleContext) where T : BattleUIDialog
	{
		var dialog = ShowDialog<T>(prefabName);
		//There might be more than one dialog above current or another level dialog
		if (dialog.transform.parent.childCount > 1)
			dialog.transform.SetSiblingIndex(dialog.transform.parent.childCount - 2);
		dialog.InitDependencies(battleContext);
		return dialog;
	}

	public void ShowPopup<T>(string popupPrefabName, bool flexibleSize = false, Action<T> onShowedPopup = null) where T : UIPopup
	{
		// Uses the standard popup container prefab; the overload below does the work.
		ShowPopup<T>("UI/PopupDialog", popupPrefabName, flexibleSize, onShowedPopup);
	}

    public void ShowTutorialPopup<T>(string popupPrefabName, bool flexibleSize = false, Action<T> onShowedPopup = null) where T : UIPopup
    {
        ShowTutorialPopup<T>("UI/PopupDialog", popupPrefabName, flexibleSize, onShowedPopup);
    }

    public void ShowPopup<T>(string popupDialogPrefabName, string popupPrefabName, bool flexibleSize = false, Action<T> onShowedPopup = null) where T : UIPopup
	{
		var popupDialog = ShowDialog<PopUpDialog>(popupDialogPrefabName);
		popupDialog.InitDependencies(globalContext);
		// Descends to the innermost container of the chain, so the new popup opens there.
		while (popupDialog.childPopup != null)
		{
			popupDialog = popupDialog.childPopup;
		}
		popupDialog.OpenPopup(popupPrefabName, flexibleSize, onShowedPopup);
	}

	public T ShowPopupImmediate<T>(string popupPrefabName, bool flexibleSize = false, string popupDialogPrefabName = "UI/PopupDialog") where T : UIPopup
	{
		var popupDialog = ShowDialog<PopUpDialog>(popupDialogPrefabName);
		popupDialog.InitDependencies(globalContext);
		while (popupDialog.childPopup != null)
		{
			popupDialog = popupDialog.childPopup;
		}
		// The result is cast with as, so a popup whose component is not a T yields null instead of
		// throwing.
		return popupDialog.OpenPopupImmediate(popupPrefabName, flexibleSize) as T;
	}

    public T ShowTutorialPopupImmediate<T>(string popupPrefabName, bool flexibleSize = false) where T : UIPopup
    {
        // Unlike ShowPopupImmediate, the childPopup chain is not walked; the tutorial popup opens
        // in the container returned by ShowDialog.
        var popupDialog = ShowDialog<PopUpDialog>("UI/PopupDialog");
        popupDialog.InitDependencies(globalContext);
        return popupDialog.OpenTutorialPopupImmediate<T>(popupPrefabName, flexibleSize);
    }

    public MainDialog ShowMainDialog(bool checkTutorialAndBundle = true) 
	{
		var dialog = ShowDialogByDefault<MainDialog>("UI/MainDialog");
        // Passing false returns the dialog without running its tutorial and bundle check.
        if (checkTutorialAndBundle)
            dialog.CheckTutorialAndBundle();
		return dialog;
	}

    public void ShowTutorialPopup<T>(string popupDialogPrefabName, string popupPrefabName, bool flexibleSize = false, Action<T> onShowedPopup = null) where T : UIPopup
    {
        var popupDialog = ShowDialog<PopUpDialog>(popupDialogPrefabName);
        popupDialog.InitDependencies(globalContext);
        popupDialog.OpenTutorialPopup(popupPrefabName, flexibleSize, onShowedPopup);
    }

    public ConfirmationPopup ShowConfirmationPopup(string parentPopupId = null)
	{
		if (string.IsNullOrEmpty(parentPopupId))
		{
			// With no parent, the standard popup container is closed first and the confirmation
			// opens in the overlapping container.
			CloseDialog("PopupDialog");
			return ShowPopupImmediate<ConfirmationPopup>("UI/ConfirmationPopup", false, "UI/OverlappingPopupDialog");
		}
		else
		{
			return ShowPopupAsChildImmediate<ConfirmationPopup>(parentPopupId, "UI/ConfirmationPopup", false, "UI/OverlappingPopupDialog");
		}
	}

	public ChangePlayerNamePopup ShowChangePlayerNamePopup(string parentPopupId = null)
	{
		if (string.IsNullOrEmpty(parentPopupId))
		{
			// Unlike the confirmation popups, no container is closed first.
			return ShowPopupImmediate<ChangePlayerNamePopup>("UI/PlayerProfile/ChangePlayerNamePopup", true, "UI/OverlappingPopupDialog");
		}
		else
		{
			return ShowPopupAsChildImmediate<ChangePlayerNamePopup>(parentPopupId, "UI/PlayerProfile/ChangePlayerNamePopup", true, "UI/OverlappingPopupDialog");
		}
	}

	public ConfirmationPurchasePopup ShowPurchaseConfirmationPopup(string parentPopupId = null)
	{
		if (string.IsNullOrEmpty(parentPopupId))
		{
			CloseDialog("PopupDialog");
			return ShowPopupImmediate<ConfirmationPurchasePopup>("UI/ConfirmationPurchasePopup", true, "UI/OverlappingPopupDialog");
		}
		else
		{
			return ShowPopupAsChildImmediate<ConfirmationPurchasePopup>(parentPopupId, "UI/ConfirmationPurchasePopup", true, "UI/OverlappingPopupDialog");
		}
	}

	public T ShowPopupAsChildImmediate<T>(string parentPopupId, string prefabName, bool flexibleSize = false, string popupDialogPrefabName = "UI/PopupDialog") where T : UIPopup
	{
		// The search starts from the standard container whatever popupDialogPrefabName says; that
		// parameter only picks the prefab for the new child container.
		var popupDialog = ShowDialog<PopUpDialog>("UI/PopupDialog");

		var found = false;
		// Walks the childPopup chain until a container whose current popup has the requested ID is
		// found, or the chain ends at null.
		while (popupDialog != null && !found)
		{
			if (popupDialog.currentPopupId == parentPopupId)
			{
				found = true;
			}
			else
			{
				popupDialog = popupDialog.childPopup;
			}

		}

		if (found)
		{
			// A new container is instantiated from the prefab, initialised, and attached under the
			// matching container through SetPopupAsChild.
			var prefab = GetPrefabPool().LoadPrefab(popupDialogPrefabName);
			var prefabPopupDialog = prefab.GetComponent<PopUpDialog>();
			var instancePopupDialog = UnityEngine.Object.Instantiate<PopUpDialog>(prefabPopupDialog);
			instancePopupDialog.InitDependencies(globalContext);
			popupDialog.SetPopupAsChild(instancePopupDialog);
			return instancePopupDialog.OpenPopupImmediate(prefabName, flexibleSize) as T;
		}
		else
		{
			// When no container shows parentPopupId, the popup opens at top level in the standard
			// container with flexibleSize set to false.
			return ShowPopupImmediate<T>(prefabName, false);
		}
	}

	public void ShowPopupAsChild<T>(string parentPopupId, string prefabName, bool flexibleSize = false, Action<T> onShowedPopup = null, string popupDialogPrefabName = "UI/PopupDialog") where T : UIPopup
	{
		var popupDialog = ShowDialog<PopUpDialog>("UI/PopupDialog");
		
		var found = false;
		while (popupDialog != null && !found)
		{
			if (popupDialog.currentPopupId == parentPopupId)
			{
				found = true;
			}
			else
			{
				popupDialog = popupDialog.childPopup;
			}

		}

		if (found)
		{
			var prefab = GetPrefabPool().LoadPrefab(popupDialogPrefabName);
			var prefabPopupDialog = prefab.GetComponent<PopUpDialog>();
			var instancePopupDialog = UnityEngine.Object.Instantiate<PopUpDialog>(prefabPopupDialog);
			instancePopupDialog.InitDependencies(globalContext);
			popupDialog.SetPopupAsChild(instancePopupDialog);
			instancePopupDialog.OpenPopup(prefabName, flexibleSize, onShowedPopup);
		}
		else
		{
			// Same fallback as the immediate variant; the callback is still passed on.
			ShowPopup<T>(prefabName, false, onShowedPopup);
		}
	}

	public GameObject GetDialog(string dialogId)
	{
		// A null ID returns null without a lookup; an unknown ID also returns null.
		if (dialogId == null)
		{
			return null;
		}

		UIDialog dialog;
		if (dialogs.TryGetValue(dialogId, out dialog))
		{
			return dialog.gameObject;
		}
		return null;
	}

	public bool IsDialogOpen(string prefabName)
	{
		// The ID is read from the prefab's UIDialog component, so the prefab is loaded through the
		// pool just to compare its ID with the registered dialogs.
		var prefabGO = GetPrefabPool().LoadPrefab(prefabName);
		var uiDialog = prefabGO.GetComponent<UIDialog>();
		return dialogs.ContainsKey(uiDialog.GetDialogID());
	}
}
