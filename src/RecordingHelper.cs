/*
 * Reads recorded battle events: picks out those from one tick, and tests whether a revive event
 * exists from a given tick on.
 */
using System.Collections.Generic;
using snake.model;
using snake.model.events;

public static class RecordingHelper
{
	public static List<BattleRecordedEvent> GetEventsAt(List<BattleRecordedEvent> events, long tick)
	{
		// The capacity is the full input size, so the list never has to grow. Matching events keep
		// their input order.
		List<BattleRecordedEvent> eventsOnThisTick = new List<BattleRecordedEvent>(events.Count);

		foreach (BattleRecordedEvent e in events)
		{
			if (e.currentTick == tick)
			{
				eventsOnThisTick.Add(e);
			}
		}

		return eventsOnThisTick;
	}

	/// <summary>
	/// The check is inclusive, so a revive at exactly tick counts. An empty list returns false.
	/// </summary>
	public static bool AreThereReviveEventsAfterTick(this List<BattleRecordedEvent> events, long tick)
	{
		foreach (BattleRecordedEvent e in events)
		{
			ReviveSnakeEvent reviveEvent = e.battleEvent as ReviveSnakeEvent;
			if (reviveEvent != null && reviveEvent.tickNum >= tick)
			{
				return true;
			}
		}

		return false;
	}
}
