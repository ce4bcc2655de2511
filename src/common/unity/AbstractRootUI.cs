/*
 * Base for a root UI that opens dialog prefabs under a shared parent and keeps one tracked
 * instance per dialog ID. ShowDialog loads the prefab through the subclass's PrefabPool and reads
 * the ID from the prefab itself. It then either re-shows the tracked instance or instantiates and
 * registers a new one. The Closed callback set on each new dialog calls CloseDialog when that
 * dialog closes by destroy, which removes it from the table. Dialogs that only hide stay tracked
 * and are reused.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

namespace common.unity
{
	public abstract class AbstractRootUI : MonoBehaviour
	{
		[SerializeField]
		protected GameObject dialogHuds;
		[SerializeField]
		private RectTransform canvasRectTransform;

        protected abstract PrefabPool GetPrefabPool();

		protected Dictionary<string, UIDialog> dialogs = new Dictionary<string, UIDialog> ();

		protected AbstractRootUI ()
		{
		}

		//prefabName is path+name under "Resources" folder
		public T ShowDialog<T>(string prefabName, Action<T> OnShowedDialog = null) where T : UIDialog
		{
			GameObject dialogObj = GetPrefabPool().LoadPrefab(prefabName);

			UIDialog dialogComponent = dialogObj.GetComponent<UIDialog>();
			string dialogId = dialogComponent.GetDialogID();

			// On reuse, OnShowedDialog is not invoked; only a newly created instance is passed to
			// it.
			if (dialogs.ContainsKey(dialogId))
			{
				UIDialog oldDialog = dialogs[dialogId];
				oldDialog.Show();

				return oldDialog as T;
			}

			GameObject dialog = Instantiate (dialogObj) as GameObject;
			dialog.transform.SetParent(dialogHuds.transform, false);

			UIDialog newDialog = dialog.GetComponent<UIDialog>();
            dialogs.Add(newDialog.GetDialogID(), newDialog);
            newDialog.Closed = id => { if (newDialog.IsCloseByDestroy()) CloseDialog(id); };

            if (OnShowedDialog != null) OnShowedDialog(newDialog as T);
            return newDialog as T;
		}

		public void CloseDialog(string dialogId)
		{
			if (dialogId == null) return;
			if (dialogs.ContainsKey (dialogId)) {
				GameObject.Destroy (dialogs[dialogId].gameObject);
				dialogs.Remove (dialogId);
			}
		}

		public void CloseAll()
		{
            // GetComponentsInChildren without includeInactive skips inactive objects, so dialogs
            // that are already hidden are not closed again.
            UIDialog[] uiDialogs = dialogHuds.GetComponentsInChildren<UIDialog>();
            foreach (UIDialog uiDialog in uiDialogs)
            {
                uiDialog.Close();
            }
        }

		public float GetCanvasWidth()
		{
			return canvasRectTransform.sizeDelta.x;
		}

		public float GetCanvasHeight()
		{
			return canvasRectTransform.sizeDelta.y;
		}
	}
}
