/*
 * Drives one item of a selectable list. Init or InitLocked stores the item's id, wires its button
 * to a callback that receives that id, and sets the selected, active and unlocked states. Each
 * state setter toggles its own serialized object lists, so a property change updates the visuals
 * at once. InitDependencies must run before the sprite overloads, which use uiHelper.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.Events;

public class SelectableScrollItem : MonoBehaviour
{
    protected GlobalContext globalContext;
    protected UIHelper uiHelper;

    public string id { get { return m_Id; } }
    /// <summary>
    /// The setter reapplies the visuals even when the value has not changed; Init relies on this to
    /// refresh the objects from the stored state.
    /// </summary>
    public virtual bool selected
    {
        get { return m_Selected; }
        set
        {
            m_Selected = value;
            for (int i = 0; i < selectedOnly.Length; i++)
            {
                selectedOnly[i].SetActive(value);
            }
        }
    }
    public virtual bool unlocked
    {
        get { return m_Unlocked; }
        set
        {
            m_Unlocked = value;
            if (lockedCanvasGroup != null)
            {
                // A locked item fades to lockedOpacity (0.5 by default) and an unlocked one
                // returns to full opacity; the canvas group is optional.
                lockedCanvasGroup.alpha = value ? 1.0f : lockedOpacity;
            }
            // lockedOnly and unlockedOnly are switched in opposite directions, so each set shows
            // in the other's absent state.
            for (int i = 0; i < lockedOnly.Length; i++)
            {
                lockedOnly[i].SetActive(!value);
            }
            for (int i = 0; i < unlockedOnly.Length; i++)
            {
                unlockedOnly[i].SetActive(value);
            }

            for (int i = 0; i < lockedImageOverrides.Length; i++)
            {
                lockedImageOverrides[i].locked = !value;
            }
        }
    }
    public virtual bool active
    {
        get { return m_Active; }
        set
        {
            m_Active = value;
            for (int i = 0; i < activeOnly.Length; i++)
            {
                activeOnly[i].SetActive(value);
            }
        }
    }

    [SerializeField]
    private CanvasGroup lockedCanvasGroup;
    [SerializeField]
    private LockedGraphicChanger[] lockedImageOverrides;
    [SerializeField]
    private GameObject[] lockedOnly;
    [SerializeField]
    private GameObject[] unlockedOnly;
    [SerializeField]
    private GameObject[] selectedOnly;
    [SerializeField]
    private GameObject[] activeOnly;


    private string m_Id;
    private bool m_Selected;
    private bool m_Unlocked;
    private bool m_Active;

    /// <summary>
    /// Alpha applied to lockedCanvasGroup while locked; as a public field it can be set per item in
    /// the Inspector.
    /// </summary>
    public float lockedOpacity = 0.5f;

    [SerializeField]
    protected Image image;
    [SerializeField]
    protected Button button;


    public virtual void InitDependencies(GlobalContext globalContext)
    {
        this.globalContext = globalContext;
        uiHelper = globalContext.uiHelper;
    }

    public virtual void Init(string id, Action<string> onClicked)
    {
        m_Id = id;
        if (button != null && onClicked != null)
        {
            // Listeners are cleared before adding, so re-initialising the same item does not stack
            // callbacks.
            button.onClick.RemoveAllListeners();
            // The lambda captures the id argument, so a click reports the id given in this Init
            // call.
            button.onClick.AddListener(() => onClicked(id));
            button.interactable = true;
        }

        // These self-assignments reapply the current selected and active visuals. A re-initialised
        // item keeps whatever selection it had before.
        selected = m_Selected;
        active = m_Active;
        unlocked = true;
    }

    public virtual void Init(string id, string additionalId, Action<string, string> onClicked)
    {
        m_Id = id;
        if (button != null && onClicked != null)
        {
            button.onClick.RemoveAllListeners();
            // interactable is left unchanged here, unlike in the single-id overload.
            button.onClick.AddListener(() => onClicked(id, additionalId));
        }

        selected = m_Selected;
        active = m_Active;
        unlocked = true;
    }

    public virtual void Init(string spriteSheetName, string spriteName, string id, Action<string> onClicked)
    {
        Init(id, onClicked);
        if (image != null)
        {
            // Needs uiHelper, which is set only by InitDependencies.
            uiHelper.SetSpriteImage(spriteSheetName, spriteName, image);
        }
    }

    public virtual void InitLocked(string id, Action<string> onClicked = null)
    {
        m_Id = id;
        if (button != null)
        {
            if (onClicked != null)
            {
                button.onClick.RemoveAllListeners();
                button.onClick.AddListener(() => onClicked(id));
            }
            // A locked item with no callback gets a non-interactable button. Its old listeners are
            // kept in that case but cannot fire while the button is not interactable.
            button.interactable = onClicked != null;
        }

        selected = m_Selected;
        active = m_Active;
        unlocked = false;
    }

    public virtual void InitLocked(string spriteSheetName, string spriteName, string id, Action<string> onClicked = null)
    {
        // The sprite overload forwards its callback; without one the button ends up
        // non-interactable.
        InitLocked(id, onClicked);
        if (image != null)
        {
            uiHelper.SetSpriteImage(spriteSheetName, spriteName, image);
        }
    }
}
