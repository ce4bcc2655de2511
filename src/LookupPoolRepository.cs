/*
 * Pools reusable dictionaries for hero, snake and obstacle lookups, one queue per kind. Borrowing
 * takes a pooled dictionary and clears it, or allocates a new one when that queue is empty.
 * Returning enqueues it for the next borrower. A caller should stop using a dictionary once it has
 * been returned, because a later borrow clears it.
 */
using System;
using System.Collections.Generic;
using snake.model;

// Reduce GC allocation for the temporary lookup table
public class LookupPoolRepository 
{
	private readonly Queue<Dictionary<int, HeroTO>> heroLookup = new Queue<Dictionary<int, HeroTO>>();
	private readonly Queue<Dictionary<int, SnakeTO>> snakeLookup = new Queue<Dictionary<int, SnakeTO>>();
	private readonly Queue<Dictionary<int, ObstacleTO>> obstacleLookup = new Queue<Dictionary<int, ObstacleTO>>();

	public LookupPoolRepository() 
	{
	}
	
	public Dictionary<int, HeroTO> BorrowHeroLookup() {
		if (heroLookup.Count > 0) {
			var lookup = heroLookup.Dequeue();
			// Clearing happens on borrow, not on return, so returned dictionaries keep their
			// entries until reused.
			lookup.Clear();
			return lookup;
		}
		return new Dictionary<int, HeroTO>();
	}

	public void ReturnHeroLookup(Dictionary<int, HeroTO> lookup) {
		heroLookup.Enqueue(lookup);
	}

	public Dictionary<int, SnakeTO> BorrowSnakeLookup() {
		if (snakeLookup.Count > 0) {
			var lookup = snakeLookup.Dequeue();
			lookup.Clear();
			return lookup;
		}
		return new Dictionary<int, SnakeTO>();
	}

	public void ReturnSnakeLookup(Dictionary<int, SnakeTO> lookup) {
		snakeLookup.Enqueue(lookup);
	}

	public Dictionary<int, ObstacleTO> BorrowObstacleLookup() {
		if (obstacleLookup.Count > 0) {
			var lookup = obstacleLookup.Dequeue();
			lookup.Clear();
			return lookup;
		}
		return new Dictionary<int, ObstacleTO>();
	}
	
	public void ReturnObstacleLookup(Dictionary<int, ObstacleTO> lookup) {
		obstacleLookup.Enqueue(lookup);
	}
}
