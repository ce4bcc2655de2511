/*
 * Pairs a label and a number with display text that depends on the constructor used: "F1" for
 * floats (2.5 shows as "2.5", 3 as "3.0"), plain digits for ints, or text supplied by the caller.
 */
namespace snake.gameconfig.spells {
	/// <summary>
	/// One label and value of a spell's stats, as SpellTemplate.GetStats lists them for the spell
	/// stats popup.
	/// </summary>
	public class SpellViewStat
	{
		public readonly string name;
		public readonly float value;
		public readonly string valueString;

		public SpellViewStat(string name, float value) {
			valueString = value.ToString("F1");
			this.name = name;
			this.value = value;
		}

		public SpellViewStat(string name, int value) {
			valueString = value.ToString();
			this.name = name;
			this.value = value;
		}

		public SpellViewStat(string name, string valueString, float value) {
			this.name = name;
			this.value = value;
			this.valueString = valueString;
		}

		/// <summary>
		/// A value of 5 followed by 7.25 gives "+2.25", 5 followed by 4.5 gives "-0.5", and a gap
		/// within 0.01 gives an empty string.
		/// </summary>
		public string GetDifference(SpellViewStat nextLevelStat) {
			float difference = nextLevelStat.value - this.value;
			if (difference > 0.01f) {
				return "+" + difference.ToString("0.##");
			}
			else if (difference < -0.01f) {
				return "-" + (-difference).ToString("0.##");
			}

			return string.Empty;
		}
	}
}
