/*
 * Holds the values for one hero stat row: sprite name, label key, numeric value, display text and
 * optional upgrade text, all set once in a constructor.
 */
using UnityEngine;

public class HeroStat
{
	public readonly string statSpriteName;
	public readonly string labelName;
	public readonly float value;
	public readonly string valueString;

	public readonly string upgradeValue;

	/// <summary>
	/// The float overload formats with one decimal, e.g. 2 gives "2.0".
	/// </summary>
	public HeroStat(string statSpriteName, string labelName, float value, string upgradeValue = null) {
		valueString = value.ToString("F1");
		this.statSpriteName = statSpriteName;
		this.labelName = labelName;
		this.value = value;
		this.upgradeValue = upgradeValue;
	}
	
	public HeroStat(string statSpriteName, string labelName, int value, string upgradeValue = null) {
		valueString = value.ToString();
		this.statSpriteName = statSpriteName;
		this.labelName = labelName;
		this.value = value;
		this.upgradeValue = upgradeValue;
	}

	/// <summary>
	/// Takes ready-made display text; the numeric value defaults to 0.
	/// </summary>
	public HeroStat(string statSpriteName, string labelName, string valueString, float value = 0, string upgradeValue = null) {
		this.statSpriteName = statSpriteName;
		this.labelName = labelName;
		this.value = value;
		this.valueString = valueString;
		this.upgradeValue = upgradeValue;
	}

	/// <summary>
	/// Differences within ±0.01 return an empty string, e.g. 10 to 12.5 gives "+2.5" and 10 to
	/// 10.005 gives "".
	/// </summary>
	public string GetDifference(HeroStat nextLevelStat) {
		float difference = nextLevelStat.value - this.value;
		if (difference > 0.01f) {
			return $"+{difference.ToString()}";
		}
		else if (difference < -0.01f) {
			return $"-{(-difference).ToString()}";
		}

		return string.Empty;
	}
}
