/*
 * Base for dialogs that AbstractRootUI manages. Each subclass supplies a dialog ID and says
 * whether closing destroys its object or only hides it. Close does one or the other, then fires
 * Closed with the ID. Show, Hide and IsHidden work on the object's own active flag.
 */
using System;
using UnityEngine;

namespace common.unity
{
    public abstract class UIDialog : MonoBehaviour
    {
        public Action<string> Closed;

        public abstract bool IsCloseByDestroy();
        public abstract string GetDialogID();

        protected UIDialog()
        {
        }

        public virtual void Reset()
        {
        }

        protected virtual void Awake()
        {
        }

        protected virtual void Start()
        {
        }

        protected virtual void Update()
        {
        }

        /// <summary>
        /// Meant to be called each frame, for example from an Update override; it closes the dialog
        /// on the frame Escape is released.
        /// </summary>
        protected void CheckForEscKey()
        {
            if (Input.GetKeyUp(KeyCode.Escape))
            {
                Close();
            }
        }

        public void Close()
        {
            if (gameObject != null && !gameObject.Equals(null) && IsCloseByDestroy())
            {
                GameObject.Destroy(gameObject);
            }
            else
            {
                Hide();
            }

            if (Closed != null)
            {
                Closed(GetDialogID());
            }
        }

        public void Show()
        {
            this.gameObject.SetActive(true);
        }

        public void Hide()
        {
            this.gameObject.SetActive(false);
        }

        public Boolean IsHidden()
        {
            return !this.gameObject.activeSelf;
        }
    }
}
