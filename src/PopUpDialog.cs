/*
 * Hosts one UIPopup at a time inside an animated dialog, loading it by id from the global prefab
 * pool and placing it under either a fixed-size or a size-to-content container. Open requests that
 * arrive within 0.3 seconds of Awake are deferred by a coroutine, and only that delayed path runs
 * the callbacks queued through GetPopupWhenOpened. Opening a popup closes and destroys the current
 * one along with its title objects. The close buttons and the popup's own close action set the
 * animator's "open" flag false and mark the dialog as closing, and a nested PopUpDialog can be
 * attached as a child.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System;

public class PopUpDialog : GameUIDialog
{
	protected GlobalContext globalContext;

	public RectTransform popupParent;
	public RectTransform flexibleSizePopupParent;
    private UIPopup currentPopup;

    public bool isPopupOpen
    {
        // Both checks are needed so that a popup object Unity has already destroyed counts as
        // absent.
        get { return currentPopup != null && !currentPopup.Equals(null); }
    }

    [SerializeField]
	private Transform titleObjectParent;

	[SerializeField]
	private Button closeButton;

	[SerializeField]
	private Button btnBehindPopup;

	[SerializeField]
	private Button popupBackground;

	[SerializeField]
	private RectTransform childPopupDialogParent;

	[SerializeField]
	private Animator animator;

	/// <summary>
	/// Filled in Awake with the background's LayoutGroup and ContentSizeFitter, which are enabled
	/// only for size-to-content popups.
	/// </summary>
	private List<Behaviour> flexibleSizeBehaviours = new List<Behaviour>();
	/// <summary>
	/// Actions queued by GetPopupWhenOpened while no popup exists, drained and cleared after a
	/// delayed open.
	/// </summary>
	private List<Action<UIPopup>> onOpenedCallbacks = new List<Action<UIPopup>>();

	public bool isClosing { get; protected set; }
	public string currentPopupId
	{
        get
        {
            if (currentPopup != null)
            {
                return currentPopup.GetPopupID();
            }
            return string.Empty;
        }
	}

	private const float popupOpeningDelayTime = 0.3f;
	/// <summary>
	/// Set in Awake; OpenPopup measures the opening delay from this time.
	/// </summary>
	private float timeDialogOpened;

	public bool hasChildPopup { get { return childPopup != null; } }
	public bool isChild { get; set; }


	private PopUpDialog m_ChildPopup;
	public PopUpDialog childPopup {
		get {
			return m_ChildPopup;
		}
        private set
        {
            m_ChildPopup = value;
        }
	}

	protected override void Awake()
	{
		closeButton.onClick.AddListener(OnPopupDialogClosed);
		btnBehindPopup.onClick.AddListener(OnPopupDialogClosed);
		popupBackground.onClick.AddListener(OnPopupBackgroundClicked);

		flexibleSizeBehaviours.Add(popupBackground.GetComponent<LayoutGroup>());
		flexibleSizeBehaviours.Add(popupBackground.GetComponent<ContentSizeFitter>());

		timeDialogOpened = Time.time;

		isClosing = false;
	}

	public override void InitDependencies(GlobalContext globalContext)
	{
		this.globalContext = globalContext;
	}

	public void OpenTutorialPopup<T>(string popupToOpen, bool resizeToContent, Action<T> onPopupOpened) where T : UIPopup
	{
		// Strips the Awake listeners from all three buttons, so close and background clicks do
		// nothing while this popup is shown.
		RemoveAllDialogListeners();
		OpenPopup(popupToOpen, resizeToContent, onPopupOpened);
	}

	public void RemoveAllDialogListeners()
	{
		closeButton.onClick.RemoveAllListeners();
		btnBehindPopup.onClick.RemoveAllListeners();
		popupBackground.onClick.RemoveAllListeners();
	}

	public T OpenTutorialPopupImmediate<T>(string popupToOpen, bool resizeToContent ) where T : UIPopup
	{
		RemoveAllDialogListeners();
		return OpenPopupImmediate(popupToOpen, resizeToContent) as T;
	}

	public void OpenPopup<T>(string popupToOpen, bool resizeToContent, Action<T> onPopupOpened) where T : UIPopup
	{
		// Example: with the dialog opened at 1.0s and a call at 1.1s, the popup opens after the
		// remaining 0.2s.
		float timeSinceDialogOpened = Time.time - timeDialogOpened;
		if( timeSinceDialogOpened < popupOpeningDelayTime )
		{
			StartCoroutine(OpenPopupDelayed(popupToOpen, resizeToContent, popupOpeningDelayTime - timeSinceDialogOpened, onPopupOpened));
		}
		else
		{
			var newPopup = OpenPopupImmediate(popupToOpen, resizeToContent) as T;
			// Queued onOpenedCallbacks are not run on this path.
			onPopupOpened(newPopup);
		}
	}

	private IEnumerator OpenPopupDelayed<T>(string popupToOpen, bool resizeToContent, float delayTime, Action<T> onPopupOpened = null) where T : UIPopup
	{
		yield return new WaitForSeconds(delayTime);

		var newPopup = OpenPopupImmediate(popupToOpen, resizeToContent) as T;
		if (onPopupOpened != null)
		{
			onPopupOpened(newPopup);
		}

		for (int i = 0; i < onOpenedCallbacks.Count; i++)
		{
			onOpenedCallbacks[i](newPopup);
		}
		onOpenedCallbacks.Clear();
	}

	public UIPopup OpenPopupImmediate(string popupToOpen, bool resizeToContent)
	{
		var prefab = globalContext.prefabPool.LoadPrefab(popupToOpen);
		var newPopupGO = Instantiate(prefab);

        // If the prefab has no UIPopup, the current popup is left in place and null is returned.
        var newPopup = newPopupGO.GetComponent<UIPopup>();
        if (newPopup != null)
        {
            if (currentPopup != null)
            {
                // The close action is detached first, so closing the old popup does not trigger
                // OnClosedFromWithinPopup and animate the whole dialog shut.
                currentPopup.RemoveCloseAction(OnClosedFromWithinPopup);
                currentPopup.Close();
                Destroy(currentPopup.gameObject);
                currentPopup = null;
                if (titleObjectParent != null)
                {
		            // Title objects of the old popup were reparented here, so clearing these
		            // children removes them.
		            foreach (Transform child in titleObjectParent) {
			        	Destroy(child.gameObject);
		            }
                }
            }



            newPopup.AddCloseAction(OnClosedFromWithinPopup);
            currentPopup = newPopup;
            currentPopup.transform.SetParent(resizeToContent ? flexibleSizePopupParent : popupParent, false);
			newPopup.InitDependencies( globalContext );

			for (int i = 0; i < flexibleSizeBehaviours.Count; i++)
			{
				flexibleSizeBehaviours[i].enabled = resizeToContent;
			}

			// Only the container matching resizeToContent stays active.
			flexibleSizePopupParent.gameObject.SetActive(resizeToContent);
			popupParent.gameObject.SetActive(!resizeToContent);

			if (resizeToContent)
			{
				ListItemAnimator listItemAnim = newPopup.GetComponent<ListItemAnimator>();
				if (listItemAnim != null)
				{
					listItemAnim.resizeTime = 0.2f;
					// The popup animates in over 0.2s, starting from the fixed container's height.
					listItemAnim.Appear(popupParent.rect.height);
				}
			}

			if (titleObjectParent != null)
			{
				RectTransform titleObject = newPopup.GetTitleObjects();
				if (titleObject != null)
				{
					titleObject.gameObject.SetActive(true);
					// The title moves into the dialog's title area; it is destroyed when the next
					// popup replaces this one.
					titleObject.SetParent(titleObjectParent, false);
				}
			}
        }
        return newPopup;
    }

    public void SetPopupAsChild(PopUpDialog childPopup)
    {
		this.childPopup = childPopup;
		// Setting isChild makes the child's CloseImmediate destroy it directly.
		childPopup.transform.SetParent( childPopupDialogParent, false );
		childPopup.isChild = true;
    }

    public void CloseChildren()
    {
		if( childPopup != null )
		{
			childPopup.Close();
		}
    }

	public void OnClosedFromWithinPopup()
	{
		// The popup has already closed itself, so only the dialog's closing animation is started.
		animator.SetBool("open", false);
		isClosing = true;
	}

    private void OnPopupDialogClosed()
    {
        if (currentPopup != null)
        {
            currentPopup.Close();
        }
		animator.SetBool("open", false);
		isClosing = true;
    }

    private void OnPopupBackgroundClicked()
    {
        if (currentPopup != null)
        {
            currentPopup.OnBackgroundClicked();
        }
    }

	public void CloseImmediate()
	{
		// Child dialogs are destroyed directly; top-level ones are closed through the root UI by
		// dialog id.
		if( isChild )
		{
			Destroy(gameObject);
		}
		else
		{
			globalContext.GetRootUI().CloseDialog( GetDialogID() );
		}
	}

	private void OnDestroy()
	{
		// Keeps isClosing true once the dialog is destroyed.
		isClosing = true;
	}

    public override bool IsCloseByDestroy()
    {
        return true;
    }

    public override string GetDialogID()
    {
        return "PopupDialog";
    }

	public UIPopup GetCurrentPopup()
	{
		return currentPopup;
	}

	public void GetPopupWhenOpened(Action<UIPopup> action)
	{
		// With a popup already present, the action runs at once; otherwise it waits for a delayed
		// open.
		if (currentPopup != null)
		{
			action(currentPopup);
		}
		else
		{
			onOpenedCallbacks.Add(action);
		}
	}
}
