/*
 * Counts how often each id occurs in a dictionary: a new id gets a counter of 1, and a repeat
 * increments that counter.
 */
using System.Collections.Generic;
using snake.game.model;

public static class IdCounterHelper
{
	public static void AddId (Dictionary<string, IdCounter> ids, string newId)
	{
		if(ids.ContainsKey(newId))
		{
			ids[newId].count++;
		}
		else
		{
			ids[newId] = new IdCounter();
			ids[newId].id = newId;
			ids[newId].count = 1;
		}
	}
}
