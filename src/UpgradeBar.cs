/*
 * Shows a progress value on a slider, with a "value / max" label, and keeps its decorative objects
 * and animator flag in step with it. The public properties and Init store state and then call
 * UpdateDisplay, which redraws everything from the stored total. When wrapValue is set,
 * GetRequiredSliderValue folds the stored total into one slider cycle. AnimateToValue hands the
 * redraw to a SliderAnimator frame by frame, and UpdateDisplay may add a pooled prefab on its
 * first run.
 */
using System;
using common.unity;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;

public class UpgradeBar : MonoBehaviour
{
	private PrefabPool prefabPool;

	public void InitDependencies(PrefabPool prefabPool)
	{
		this.prefabPool = prefabPool;
	}

	public int maxValue
	{
		get { return (int) slider.maxValue; }

		set
		{
			slider.maxValue = value;
			UpdateDisplay();
		}
	}

	public int currentValue
	{
		get { return m_currentValue; }

		set
		{
			m_currentValue = value;
			// The raw total stays in m_currentValue, and the slider gets only the wrapped portion.
			slider.value = GetRequiredSliderValue(value);
			UpdateDisplay();
		}
	}

	/// <summary>
	/// A total of zero never counts as full, even when the slider's maximum is also zero.
	/// </summary>
	public bool isSliderAtMax => slider.value >= slider.maxValue && m_currentValue > 0;

	public bool canUpgrade
	{
		get { return m_canUpgrade; }

		set
		{
			m_canUpgrade = value;
			UpdateDisplay();
			UpdateAnimation();
		}
	}

	public SliderAnimator GetSliderAnimator()
	{
		if (m_SliderAnimator == null)
		{
			m_SliderAnimator = GetComponent<SliderAnimator>();
		}

		return m_SliderAnimator;
	}

	public void Init(int maxValue, int currentSliderValue, bool canUpgrade)
	{
		// The maximum is written straight to the slider, not through the property, so that
		// wrapping by the later setters uses the new maximum.
		slider.maxValue = maxValue;
		this.canUpgrade = canUpgrade;
		currentValue = currentSliderValue;
	}

	public void InitEmpty(string labelText = "")
	{
		Init(1, 0, false);
		if (valueText != null)
		{
			valueText.text = labelText;
		}
	}

	public void AnimateToValue(int newValue, float delayTime = 1f)
	{
		// This checks the serialized field directly, without the GetComponent lookup, and falls
		// back to an instant set.
		if (m_SliderAnimator == null)
		{
			currentValue = newValue;
			return;
		}

		float prevValue = m_currentValue;
		// The new total is stored before the animation starts, so any non-animated redraw shows
		// the target value.
		m_currentValue = newValue;

		m_SliderAnimator.AnimateValueFrom(prevValue, newValue, delayTime, wrapValue, new Action<float>(UpdateDisplay), new Action(UpdateDisplay));
	}

	private void UpdateDisplay()
	{
		UpdateDisplay(m_currentValue);
	}

	private bool IsValueMax(float value)
	{
		return value >= slider.maxValue && value > 0;
	}

	private void UpdateDisplay(float valueToDisplay)
	{
		if (loadUpgradableFromPrefab || loadFullObjectFromPrefab)
		{
			// The flag is set even when no pool is available, so the prefab is attempted at most
			// once.
			if (!loadedUpgradable)
			{
				if (prefabPool != null)
				{
					GameObject prefab = prefabPool.LoadPrefab("UI/Common/UpgradableBarGreen");
					GameObject go = Instantiate(prefab);
					Transform t = go.transform;

					t.SetParent(slider.transform, false);
					if (valueText != null)
					{
						// The new object takes the label's sibling index, which pushes the label
						// after it so the label is drawn on top.
						t.SetSiblingIndex(valueText.transform.GetSiblingIndex());
					}

					if (loadUpgradableFromPrefab)
					{
						Array.Resize(ref upgradableObjects, upgradableObjects.Length + 1);
						upgradableObjects[upgradableObjects.Length - 1] = go;
					}
					else
					{
						Array.Resize(ref fullSliderObjects, fullSliderObjects.Length + 1);
						fullSliderObjects[fullSliderObjects.Length - 1] = go;
					}
				}

				loadedUpgradable = true;
			}
		}

		for (int i = 0; i < fullSliderObjects.Length; ++i)
		{
			// With max 5 and wrapping, a total of 10 shows as 5 and turns these on, while a total
			// of 12 shows as 2 and turns them off.
			fullSliderObjects[i].SetActive(IsValueMax(GetRequiredSliderValue((int) valueToDisplay)));
		}

		for (int i = 0; i < upgradableObjects.Length; ++i)
		{
			upgradableObjects[i].SetActive(canUpgrade);
		}

		if (valueText != null)
		{
			valueText.text = $"{GetRequiredSliderValue((int) valueToDisplay)} / {maxValue}";
		}

		// The fill graphic is hidden when the shown value is zero.
		bool newShow = GetRequiredSliderValue((int) valueToDisplay) > 0;
		var fillImage = slider.fillRect.GetComponent<Graphic>();
		if (fillImage != null)
		{
			fillImage.enabled = newShow;
		}

		CustomRectMask fullSlider = slider.GetComponentInChildren<CustomRectMask>(true);
		if (fullSlider != null)
		{
			// The mask object is always switched off first and switched back on only for a
			// positive value.
			fullSlider.gameObject.SetActive(false);
			if (newShow)
			{
				fullSlider.gameObject.SetActive(true);
			}
		}
	}

	private void UpdateAnimation()
	{
		// The flag is applied only while the animator's object is active, and OnEnable applies it
		// again later.
		if (animator != null && animator.gameObject.activeInHierarchy)
		{
			animator.SetBool("canBeUpgraded", m_canUpgrade);
		}
	}

	private int GetRequiredSliderValue(int totalValue)
	{
		if (wrapValue)
		{
			// With max 5: 12 becomes 2, 10 becomes 5 (a full bar rather than 0), and 0 stays 0.
			int value = totalValue % (int) slider.maxValue;
			if (value == 0 && totalValue > 0)
			{
				return (int) slider.maxValue;
			}

			return value;
		}
		else
		{
			return totalValue;
		}
	}

	[SerializeField] private Slider slider;
	[SerializeField] private Animator animator;
	[SerializeField] private GameObject[] fullSliderObjects;
	[SerializeField] private GameObject[] upgradableObjects;

	public bool loadUpgradableFromPrefab;
	public bool loadFullObjectFromPrefab;

	private bool loadedUpgradable;

	public bool wrapValue;

	[SerializeField]
	public TMPro.TextMeshProUGUI valueText;

	[Space, SerializeField] private SliderAnimator m_SliderAnimator;


	private int m_currentValue;
	private bool m_canUpgrade;

	void OnEnable()
	{
		UpdateAnimation();
	}
}
