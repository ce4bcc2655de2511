using System;
using System.Collections.Generic;
using snake.model;

namespace common
{
	/// <summary>
	/// Picks a list element with a recorded draw, so that a rollback replays it.
	/// </summary>
	public static class RandomPicker
	{
		/// <summary>
		/// Draws an index in [0, list count) through GetInRangeWithRecord and hands out its element.
		/// The draw is recorded even for an empty list (it then draws nothing), which gives -1 and
		/// default. A non-null filter limits the pick to the elements it accepts.
		/// </summary>
		public static int RandomPick<T>(List<T> list, RandomNumberGenerator randomNumberGenerator, BattleOngoingTO progress, Predicate<T> filter, out T picked)
		{
			List<T> candidates = list;
			if (filter != null)
			{
				candidates = list.FindAll(filter);
			}

			int index = randomNumberGenerator.GetInRangeWithRecord(progress, 0, candidates.Count);
			if (candidates.Count == 0)
			{
				picked = default(T);
				return -1;
			}

			picked = candidates[index];
			return filter != null ? list.IndexOf(picked) : index;
		}
	}
}
