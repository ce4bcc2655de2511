using System.Collections.Generic;

/// <summary>
/// Counts how late battle events came in, in batches of ticks: key 0 is on time, key n is up to n
/// batches late.
/// </summary>
public class LagHistogram
{
	private readonly int ticksPerBatch;
	public readonly SortedDictionary<int, int> counts = new SortedDictionary<int, int>();

	public LagHistogram(int ticksPerBatch)
	{
		this.ticksPerBatch = ticksPerBatch;
	}

	/// <summary>
	/// Counts an event that came lagTicks ticks late.
	/// </summary>
	public void AddLag(int lagTicks)
	{
		Count((lagTicks + ticksPerBatch - 1) / ticksPerBatch);
	}

	public void Count(int key)
	{
		int count;
		counts.TryGetValue(key, out count);
		counts[key] = count + 1;
	}
}
