// Stands in for Unity's UnityEngine.UI.Slider and Dropdown: a slider's value kept between its min and max (calling
// onValueChanged when it changes), its fill rect stretched to the value; a dropdown's options.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Slider : Selectable
    {
        [Serializable]
        public class SliderEvent : UnityEvent<float>
        {
        }

        [SerializeField]
        private RectTransform m_FillRect;

        [SerializeField]
        private float m_MinValue;

        [SerializeField]
        private float m_MaxValue = 1f;

        [SerializeField]
        protected float m_Value;

        [SerializeField]
        private SliderEvent m_OnValueChanged = new SliderEvent();

        public RectTransform fillRect
        {
            get { return m_FillRect; }
            set { m_FillRect = value; UpdateVisuals(); }
        }

        public float maxValue
        {
            get { return m_MaxValue; }
            // When clamping to the new maximum leaves the value unchanged, Set returns early and
            // the fill rect keeps its old anchors, unlike Unity, which also refreshes the visuals.
            set { m_MaxValue = value; Set(m_Value); }
        }

        public virtual float value
        {
            get { return m_Value; }
            set { Set(value); }
        }

        public SliderEvent onValueChanged
        {
            get { return m_OnValueChanged; }
            set { m_OnValueChanged = value; }
        }

        private float normalizedValue
        {
            get { return Mathf.Approximately(m_MinValue, m_MaxValue) ? 0f : Mathf.InverseLerp(m_MinValue, m_MaxValue, m_Value); }
        }

        protected virtual void Set(float input)
        {
            float newValue = Mathf.Clamp(input, m_MinValue, m_MaxValue);
            if (m_Value == newValue)
                return;
            m_Value = newValue;
            UpdateVisuals();
            m_OnValueChanged.Invoke(newValue);
        }

        // The fill rect runs from the left edge to the value (left to right).
        private void UpdateVisuals()
        {
            if (m_FillRect == null)
                return;
            m_FillRect.anchorMin = new Vector2(0f, m_FillRect.anchorMin.y);
            m_FillRect.anchorMax = new Vector2(normalizedValue, m_FillRect.anchorMax.y);
        }
    }

    public class Dropdown : Selectable
    {
        [Serializable]
        public class DropdownEvent : UnityEvent<int>
        {
        }

        [SerializeField]
        private List<string> m_Options = new List<string>();

        [SerializeField]
        private DropdownEvent m_OnValueChanged = new DropdownEvent();

        [SerializeField]
        private int m_Value;

        public int value
        {
            get { return m_Value; }
            // The value is stored as given, with no clamping to the options and no onValueChanged
            // call, unlike Unity, which does both.
            set { m_Value = value; }
        }

        public DropdownEvent onValueChanged
        {
            get { return m_OnValueChanged; }
            set { m_OnValueChanged = value; }
        }

        public void AddOptions(List<string> options)
        {
            m_Options.AddRange(options);
        }

        public void ClearOptions()
        {
            m_Options.Clear();
        }
    }
}
