/*
 * Shows or hides this tab's GameObject to match its ToggleButton's isOn. Start subscribes to the
 * toggle and syncs once. After that, the setter moves the listener to a newly assigned toggle, and
 * OnEnable syncs again.
 */
using UnityEngine;

public class UITab : MonoBehaviour
{
	[SerializeField]
	private ToggleButton m_openTabButton;
	private bool initialized;

	public ToggleButton openTabButton
	{
		get { return m_openTabButton; }
		set
		{
			// Before Start has run, adding the listener is left to Start, so it is not added
			// twice.
			if (initialized && m_openTabButton != null)
			{
				m_openTabButton.onValueChanged.RemoveListener(OnTabChangedState);
			}
			m_openTabButton = value;
			if (initialized && m_openTabButton != null)
			{
				m_openTabButton.onValueChanged.AddListener(OnTabChangedState);
			}
			// While active, the state is applied at the end of the frame, so the toggle's isOn has
			// settled before the tab shows or hides itself.
			if (gameObject.activeInHierarchy)
			{
				StartCoroutine(UpdateActiveStateAtEndOfFrame());
			}
			else
			{
				UpdateActiveState();
			}
		}
	}

	System.Collections.IEnumerator UpdateActiveStateAtEndOfFrame()
	{
		yield return new WaitForEndOfFrame();
		UpdateActiveState();
	}

	public virtual void Start()
	{
		if (openTabButton != null)
		{
			openTabButton.onValueChanged.AddListener(OnTabChangedState);
			gameObject.SetActive(openTabButton.isOn);
		}

		initialized = true;
	}

	protected virtual void OnEnable()
	{
		// Skipped until Start has run, because Start does the first sync.
		if (initialized)
		{
			UpdateActiveState();
		}
	}

	public virtual void InitDependencies(GlobalContext globalContext)
	{
	}

	protected virtual void OnTabChangedState(bool newState)
	{
		gameObject.SetActive(newState);
	}

	protected virtual void UpdateActiveState()
	{
		if (openTabButton != null)
		{
			gameObject.SetActive(openTabButton.isOn);
		}
	}
}
