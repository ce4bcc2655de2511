/// <summary>
/// Counts up to a threshold; BattleModel uses it to take a snapshot every snapshotBatchSize ticks.
/// </summary>
public class Counter
{
	private readonly int threshold;
	private long count;

	public Counter(int threshold)
	{
		this.threshold = threshold;
	}

	/// <summary>
	/// True, and back to zero, once the count has reached the threshold.
	/// </summary>
	public bool ResetAtThreshold()
	{
		if (count >= threshold)
		{
			count = 0;
			return true;
		}
		return false;
	}

	public void Increase()
	{
		count++;
	}

	public void SetCount(long count)
	{
		this.count = count;
	}
}
