/*
 * Builds a two-state toggle from a pair of buttons, only one of which is active at a time. The
 * selected button shows while on and switches the toggle off when clicked; the deselected one does
 * the reverse. Set updates the state, invokes onValueChanged and swaps which button is active.
 * Toggles register with a ToggleButtonGroup while enabled, and the group keeps them ordered by
 * sibling index. When one toggle reports itself on, the group turns the others off and reports the
 * chosen index through onMemberChanged, or -1 after SetAllTogglesOff.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Serialization;

[AddComponentMenu("UI/DaldeTia/Toggle Button")]
[DisallowMultipleComponent]
public class ToggleButton : MonoBehaviour
{
	[System.Serializable]
	public class ToggleButtonEvent : UnityEvent<bool>
	{
	};

	public Button selectedButton;
	public Button deselectedButton;

	[SerializeField]
	ToggleButtonGroup m_Group;

	[SerializeField]
	private bool m_IsOn;

	TextMeshProUGUI m_SelectedButtonLabel;
	TextMeshProUGUI m_DeselectedButtonLabel;

	public ToggleButtonEvent onValueChanged;

	public bool interactable {
		get {
			// Reports true only when both buttons are interactable.
			return selectedButton.interactable && deselectedButton.interactable;
		}
		set {
			selectedButton.interactable = value;
			deselectedButton.interactable = value;
		}
	}

	protected TextMeshProUGUI selectedButtonLabel {
		get {
			// Looked up in the button's children on first use and cached.
			if (m_SelectedButtonLabel == null)
				m_SelectedButtonLabel = selectedButton.GetComponentInChildren<TextMeshProUGUI> ();
			return m_SelectedButtonLabel;
		}
	}

	protected TextMeshProUGUI deselectedButtonLabel {
		get {
			if (m_DeselectedButtonLabel == null)
				m_DeselectedButtonLabel = deselectedButton.GetComponentInChildren<TextMeshProUGUI> ();
			return m_DeselectedButtonLabel;
		}
	}

	public bool isOn {
		get {
			return m_IsOn;
		}

		set {
			Set (value);
		}
	}

	public ToggleButtonGroup group {
		get {
			return m_Group;
		}

		set {
			m_Group = value;
			if (Application.isPlaying)
				SetToggleGroup (m_Group, true);
		}
	}

	protected virtual void Awake ()
	{
        selectedButton.onClick.AddListener(()=>
        {
            Set(false);
        });

        deselectedButton.onClick.AddListener(()=>
        {
            Set(true);
        });

        // Matches the active button to the serialized state at startup, since Set only swaps
        // buttons when the state changes.
        var obToTurnOff = m_IsOn ? deselectedButton : selectedButton;
        var obToTurnOn = !m_IsOn ? deselectedButton : selectedButton;
        obToTurnOn.gameObject.SetActive(true);
        obToTurnOff.gameObject.SetActive(false);
    }

	public void Set (bool value, bool sendEvents = true)
	{
		if (m_IsOn != value) {
			m_IsOn = value;
			if (m_Group != null) {
				// When switching off, m_IsOn is already false here, so AnyTogglesOn counts only
				// the other members; if none is on and the group forbids switch-off, the toggle is
				// forced back on and the group is notified.
				if (m_IsOn || (!m_Group.AnyTogglesOn () && !m_Group.allowSwitchOff)) {
					m_IsOn = true;
					m_Group.NotifyToggleOn (this);
				}
			}

			if (sendEvents)
            {
				onValueChanged.Invoke (m_IsOn);
            }

            var obToTurnOff = m_IsOn ? deselectedButton : selectedButton;
            var obToTurnOn = !m_IsOn ? deselectedButton : selectedButton;
            obToTurnOn.gameObject.SetActive(true);
            obToTurnOff.gameObject.SetActive(false);
        }
	}

    protected virtual void OnEnable ()
	{
		// Enabling re-registers with the stored group without changing m_Group, since
		// setMemberValue is false; disabling unregisters without clearing it.
		SetToggleGroup (m_Group, false);
		isOn = m_IsOn;
	}

	void OnDisable () {
		SetToggleGroup (null, false);
	}

	/// <summary>
	/// Unregisters from the current group, optionally stores the new one and registers with it. If
	/// that group is different and this toggle is on, the new group turns its other members off.
	/// </summary>
	void SetToggleGroup (ToggleButtonGroup newGroup, bool setMemberValue) {
		ToggleButtonGroup oldGroup = m_Group;

		if (m_Group != null)
			m_Group.UnregisterToggle (this);

		if (setMemberValue)
			m_Group = newGroup;

		if (newGroup != null)
			newGroup.RegisterToggle (this);

		if (newGroup != null && newGroup != oldGroup && isOn)
			newGroup.NotifyToggleOn (this);
	}

    public virtual void SetLabels(string onLabel, string offLabel)
    {
        selectedButtonLabel.text = onLabel;
        deselectedButtonLabel.text = offLabel;
    }

    public virtual void SetAllLabels(string labelText)
    {
        if (selectedButtonLabel != null)
            selectedButtonLabel.text = labelText;
        if (deselectedButtonLabel != null)
            deselectedButtonLabel.text = labelText;
    }

} // ToggleButton




[AddComponentMenu("UI/DaldeTia/Toggle Button Group")]
[DisallowMultipleComponent]
public class ToggleButtonGroup : MonoBehaviour {

    [System.Serializable]
    public class ToggleButtonGroupEvent : UnityEvent<int> {};

    protected ToggleButtonGroup () {}
    
    [SerializeField]
	private bool m_AllowSwitchOff = false;

	public bool allowSwitchOff {
		get { return m_AllowSwitchOff; }
		set { m_AllowSwitchOff = value; }
	}

	public ToggleButtonGroupEvent onMemberChanged;

	public int toggleCount
	{
		get { return m_Toggles.Count; }
	}

    private List<ToggleButton> toggleButtons;
    
    /// <summary>
    /// The list of toggles the group is tracking.
    /// </summary>
    private List<ToggleButton> m_Toggles = new List<ToggleButton>();

    /// <summary>
    /// Get the list of toggles the group is tracking.
    /// </summary>
    public IEnumerable<ToggleButton> ActiveToggles () {
        return m_Toggles;
    }

    /// <summary>
    /// Notify the group that the given toggle is enabled.
    /// </summary>
    public void NotifyToggleOn(ToggleButton toggle) {
        // The others are turned off through their isOn setters, so each one that was on fires its
        // own onValueChanged.
        for (int i = 0; i < m_Toggles.Count; i++) {
            if (m_Toggles [i] != toggle) {
                m_Toggles [i].isOn = false;
            }
        }

        this.onMemberChanged.Invoke(this.m_Toggles.IndexOf(toggle));
    }

	public void UnregisterToggle (ToggleButton toggle)
	{
		// Removal and addition both re-sort, so list indices follow sibling order.
		if (m_Toggles.Contains (toggle))
        {
			m_Toggles.Remove (toggle);
            SortToggles();
        }
	}

	public void RegisterToggle (ToggleButton toggle)
	{
		if (!m_Toggles.Contains (toggle))
        {
			m_Toggles.Add (toggle);
            SortToggles();
        }
	}

    public bool AnyTogglesOn()
    {
        return m_Toggles.Find(x => x.isOn) != null;
    }

    public void SetAllTogglesOff()
    {
        // Switch-off is allowed during the loop so that Set does not force the last toggle back
        // on, and the old setting is restored afterwards.
        bool oldAllowSwitchOff = m_AllowSwitchOff;
        m_AllowSwitchOff = true;

        for (int i = 0; i < m_Toggles.Count; i++)
        {
            m_Toggles[i].isOn = false;
        }

        m_AllowSwitchOff = oldAllowSwitchOff;
        this.onMemberChanged.Invoke(-1);

    }

    public void SetToggleOn(int toggleIndex, bool sendEvents)
    {
        if (m_Toggles.Count <= toggleIndex)
            return;
        if (m_Toggles[toggleIndex] == null)
            return;

        ToggleButton selectedButton = m_Toggles[toggleIndex];
        // With the group detached, Set(true, false) skips the group branch and invokes no event.
        // Reattaching registers the button again and, when playing, lets the group turn the others
        // off.
        if (sendEvents == false)
        {
            selectedButton.group = null;
            selectedButton.Set(true, false);
            selectedButton.group = this;
        }
        else
        {
            selectedButton.Set(true);
        }

        for ( int i = 0; i < m_Toggles.Count; i++ )
        {
            if (i == toggleIndex)
                continue;

            // Just set the state silently
            m_Toggles[i].Set(false, false);
        }
    }

    public ToggleButton GetToggleButtonByIndex(int index)
    {
        return this.m_Toggles[index];
    }

    protected void SortToggles()
    {
        // Orders by transform sibling index, which is what indices in SetToggleOn,
        // GetToggleButtonByIndex and onMemberChanged refer to.
        this.m_Toggles.Sort(delegate(ToggleButton t1, ToggleButton t2) 
        { 
            return t1.transform.GetSiblingIndex().CompareTo(t2.transform.GetSiblingIndex()); 
        });
    }

} // ToggleButtonGroup
