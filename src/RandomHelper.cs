using System.Collections.Generic;
using snake.gameconfig;

/// <summary>
/// Random helpers on the battle's generator, with recorded draws so a rollback replays them.
/// </summary>
public static class RandomHelper
{
	/// <summary>
	/// Fisher-Yates shuffle in place.
	/// </summary>
	public static void Shuffle(RandomNumberGenerator randomGenerator, List<LongPosition> positions, BattleProcessContext context)
	{
		for (int i = positions.Count - 1; i > 0; i--)
		{
			int j = randomGenerator.GetInRangeWithRecord(context.progress, 0, i + 1);
			LongPosition swap = positions[i];
			positions[i] = positions[j];
			positions[j] = swap;
		}
	}
}
