/*
 * Shows one hero stat with icon, label, value and an optional upgrade delta that recolors the row
 * in a highlight color. UpgradeStat either redraws at once or counts the value up over time before
 * redrawing through Init. InitDependencies must run first, since it records the text color Init
 * restores.
 */
using System.Collections;
using snake.gameconfig;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class HeroStatDisplay : MonoBehaviour
{
	private GlobalContext globalContext;
	private UIHelper uiHelper;
	private LocalisationRepository localisationRepository;

	[SerializeField] private Image statIcon;
	[SerializeField] private Image statBgIcon;
	[SerializeField] private TextMeshProUGUI labelText;
	[SerializeField] private TextMeshProUGUI valueText;
	[SerializeField] private TextMeshProUGUI levelUpgradeValueText;

	/// <summary>
	/// Last value applied by Init; the counting animation starts from it.
	/// </summary>
	private float statValue;
	private Color originalTextColor;

	public float delayBeforeUpdate = 0.5f;
	public float updateSpeed = 25;

	public void InitDependencies(GlobalContext globalContext)
	{
		this.globalContext = globalContext;
		uiHelper = globalContext.uiHelper;
		localisationRepository = globalContext.localisationRepository;

		// Captured before any Init recolors the text.
		originalTextColor = valueText.color;
	}

	public void Init(HeroStat heroStat)
	{
		uiHelper.SetSpriteImage("HeroProfilePopup", heroStat.statSpriteName, statIcon);
		labelText.text = localisationRepository.GetTranslation(heroStat.labelName);
		valueText.text = heroStat.valueString;
		statValue = heroStat.value;

		bool showUpgradeValue = false;
		Color upgradeColor = ColorX.FromHex("#00E414");
		if (!string.IsNullOrEmpty(heroStat.upgradeValue))
		{
			showUpgradeValue = true;
			int intValue;
			bool intConvert = int.TryParse(heroStat.upgradeValue, out intValue);
			if (intConvert)
			{
				// Integer deltas get an explicit plus sign when not negative: "5" shows "+5", "0"
				// shows "+0", "-3" stays "-3"; non-integers such as "1.5" are shown as given.
				levelUpgradeValueText.text = (intValue >= 0 ? "+" : string.Empty) + heroStat.upgradeValue;
			}
			else
			{
				levelUpgradeValueText.text = heroStat.upgradeValue;
			}
		}
		else
		{
			levelUpgradeValueText.text = string.Empty;
		}

		if (showUpgradeValue)
		{
			valueText.color = upgradeColor;
			labelText.color = upgradeColor;
			statBgIcon.color = upgradeColor;
			statBgIcon.enabled = true;
		}
		else
		{
			valueText.color = originalTextColor;
			statBgIcon.enabled = false;
			labelText.color = originalTextColor;
		}
	}

	public void SetValue(string newValue)
	{
		valueText.text = newValue;
	}

	public void UpgradeStat(HeroStat newStat)
	{
		var delta = Mathf.Abs(newStat.value - statValue);

		// Changes under 0.01 skip the animation and redraw immediately.
		if (delta < 0.01f)
		{
			Init(newStat);
		}
		else
		{
			StartCoroutine(UpdateStatRoutine(newStat));
		}
	}

	private IEnumerator UpdateStatRoutine(HeroStat newStat)
	{
		yield return new WaitForSeconds(delayBeforeUpdate);
		var difference = newStat.value - statValue;
		// The fractional part of the starting value picks the format: 12 counts in whole numbers,
		// 12.5 with one decimal.
		var remainder = (statValue % 1);

		float currentValue = statValue;
		float targetValue = newStat.value;
		while (currentValue < targetValue)
		{
			// Moves updateSpeed units per second; with the default 25, going from 100 to 150 takes
			// about two seconds, and the clamp stops it exactly at the target.
			currentValue += updateSpeed * Time.deltaTime * Mathf.Sign(difference);
			currentValue = Mathf.Clamp(currentValue, statValue, targetValue);
			if (remainder < 0.01f)
			{
				valueText.text = Mathf.FloorToInt(currentValue).ToString();
			}
			else
			{
				valueText.text = currentValue.ToString("F1");
			}
			yield return null;
		}

		// The final Init sets the exact formatted text and colors, and updates statValue.
		Init(newStat);
	}
}
