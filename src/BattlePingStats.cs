/// <summary>
/// Tracks the battle pings' round trips; a reply is accepted when it is the fastest so far, since
/// its server time is the most exact.
/// </summary>
public class BattlePingStats
{
    private long minResponseTime = long.MaxValue;

    public bool OnReceivedResponse(long responseTime)
    {
        if (responseTime >= minResponseTime)
        {
            return false;
        }
        minResponseTime = responseTime;
        return true;
    }
}
