/*
 * A clock whose current time is simply the public time field.
 */
namespace common
{
	public class SimulatedTime : ClockTime
	{
		public long time;

		public SimulatedTime()
		{
		}

		public long GetCurrentTimeLongMs ()
		{
			return this.time;
		}
	}
}
