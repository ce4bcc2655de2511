/*
 * Adds a locked state to a toggle button, shown through a separate locked object. Setting the
 * state forces the toggle off and hides both selected and deselected buttons. Awake applies the
 * serialized lock state through SetLocked. Label setters also copy text onto the locked object's
 * label.
 */
using UnityEngine;
using TMPro;

[DisallowMultipleComponent]
[AddComponentMenu("UI/DaldeTia/Lockable Toggle Button")]
public class LockableToggleButton : ToggleButton
{
    [SerializeField]
    GameObject lockedObject = default;

    /// <summary>
    /// Cached on first read of lockedObjectLabel from the first TextMeshProUGUI under lockedObject.
    /// </summary>
    TextMeshProUGUI m_LockedObjectLabel = default;

    [SerializeField]
    bool m_Locked = default;

    protected TextMeshProUGUI lockedObjectLabel
    {
        get
        {
            if (m_LockedObjectLabel == null)
            {
                m_LockedObjectLabel =
                    lockedObject.GetComponentInChildren<TextMeshProUGUI>();
            }

            return m_LockedObjectLabel;
        }
    }

    public bool locked
    {
        get { return m_Locked; }
        set {
            // Skipping equal values means re-setting the current state does nothing; Awake calls
            // SetLocked directly so the serialized value still takes effect.
            if (value == m_Locked)
            {
                return;
            }

            SetLocked(value);
        }
    }

    protected override void Awake()
    {
        base.Awake();

        SetLocked(m_Locked);
    }

    public override void SetLabels(string onLabel, string offLabel)
    {
        base.SetLabels(onLabel, offLabel);

        if (lockedObjectLabel != null)
        {
            // The locked label shows the off text, matching the forced-off state while locked.
            lockedObjectLabel.text = offLabel;
        }
    }

    public override void SetAllLabels(string labelText)
    {
        base.SetAllLabels(labelText);

        if (lockedObjectLabel != null)
        {
            lockedObjectLabel.text = labelText;
        }
    }

    void SetLocked(bool value)
    {
        m_Locked = value;

        lockedObject.SetActive(value);

        if (value)
        {
            Set(false, true);

            // Inside this branch !value is always false, so both buttons are hidden.
            selectedButton.gameObject.SetActive(!value);
            deselectedButton.gameObject.SetActive(!value);
        }
        else
        {
            Set(isOn, true);
        }
    }
}
