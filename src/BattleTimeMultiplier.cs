/// <summary>
/// Holds an integer battle speed and a pause flag; while paused, GetTimeMultiplier returns 0 while
/// keeping the stored speed for Unpause.
/// </summary>
public class BattleTimeMultiplier
{
	private bool paused = false;
	private int timeMultiplier = 1;

	public BattleTimeMultiplier()
    {

    }

	public int GetTimeMultiplier()
	{
		return paused ? 0 : timeMultiplier;
	}

	public bool IsPaused()
	{
		return paused;
	}

	public void SetTimeMultiplier(int timeMultiplier)
	{
		this.timeMultiplier = timeMultiplier;
	}

	public void Pause()
	{
		this.paused = true;
	}

	public void Unpause()
	{
		this.paused = false;
	}
}
