/*
 * One spell stat row with a label, a value and an optional difference text. ShowStat sets the text
 * at once and turns the value green when a difference is given. UpdateStat and UpdateStatAndWait
 * compare the new value with the stored one: changes under 0.01 are shown immediately, larger ones
 * start a coroutine. That coroutine waits delayBeforeUpdate seconds, counts the shown number
 * toward the target at updateSpeed units per second, and then calls ShowStat. statValue holds the
 * value last passed to ShowStat, and the animation starts from it.
 */
using snake.gameconfig.spells;
using System.Collections;
using TMPro;
using UnityEngine;

public class SpellViewStatDisplay : MonoBehaviour
{
    [SerializeField]
    private TextMeshProUGUI labelText;
    [SerializeField]
    private TextMeshProUGUI valueText;
	[SerializeField]
	private TextMeshProUGUI valueDifferenceText;

    protected float statValue;
	private Color originalTextColor;

	public float delayBeforeUpdate = 0.5f;
	public float updateSpeed = 25f;

	private void Awake()
	{
		originalTextColor = valueText.color;
	}

	public void ShowStat(SpellViewStat stat, string differenceString = "")
	{
		// Stopping any running count-up prevents it from overwriting the text set here.
		StopAllCoroutines();

		labelText.text = stat.name;
        valueText.text = stat.valueString;
        statValue = stat.value;

		valueDifferenceText.text = differenceString;
		if (string.IsNullOrEmpty(differenceString))
		{
			valueDifferenceText.color = originalTextColor;
			valueText.color = originalTextColor;
		}
		else
		{
			Color betterThanColor = ColorX.FromHex("#00E414");
			valueDifferenceText.color = betterThanColor;
			valueText.color = betterThanColor;
		}
	}

	public void UpdateStat(SpellViewStat newStat, string differenceString = "")
	{
		float valueDiff = Mathf.Abs(newStat.value - statValue);
		if (valueDiff < 0.01f)
		{
			ShowStat(newStat);
		}
		else
		{
			StartCoroutine(UpdateStatRoutine(newStat, differenceString));
		}
	}

	/// <summary>
	/// Lets a caller's coroutine yield until the count-up has finished; it returns at once when the
	/// change is below 0.01.
	/// </summary>
	public IEnumerator UpdateStatAndWait(SpellViewStat newStat, string differenceString = "")
	{
		float valueDiff = Mathf.Abs(newStat.value - statValue);
		if (valueDiff < 0.01f)
		{
			ShowStat(newStat);
		}
		else
		{
			yield return StartCoroutine(UpdateStatRoutine(newStat, differenceString));
		}
	}

	private IEnumerator UpdateStatRoutine(SpellViewStat newStat, string differenceString = "")
	{
		yield return new WaitForSeconds(delayBeforeUpdate);

		float difference = newStat.value - statValue;
		// A whole-number start prints integers during the count, and any other start prints one
		// decimal; for example, 2.5 is shown as "2.5", "2.6" and so on.
		float remainder = statValue % 1f;

		float currentValue = statValue;
		float targetValue = newStat.value;

		// The loop runs only while the value rises, so a decrease skips straight to ShowStat after
		// the delay; a rise from 10 to 20 at speed 25 takes about 0.4 seconds.
		while (currentValue < targetValue)
		{
			currentValue += updateSpeed * Time.deltaTime * Mathf.Sign(difference);
			// Clamping stops the last frame's step from overshooting the target.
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

		ShowStat(newStat, differenceString);
	}
}
