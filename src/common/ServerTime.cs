/*
 * Keeps the gap in milliseconds between the local UTC clock and a server clock, and converts times
 * between the two. SetCurrentTime learns the gap from a server timestamp, keeping only samples
 * with a strictly smaller response time than any seen before. Every conversion adds the stored gap
 * plus a manual debug shift.
 */
using System;

namespace common
{

	public class ServerTime : ClockTime
	{
		const string CH = "comms";
		public long serverTimeMsOffset { get; private set; }
		public long minResponseTime { get; private set; }

		int debugOffsetMs;

		public ServerTime()
		{
			this.serverTimeMsOffset = 0;
			// Starting at long.MaxValue means the first sample is always accepted.
			this.minResponseTime = long.MaxValue;
		}

		public void SetCurrentTime(long serverUnixUtcTime, long newMinResponseTime)
		{
			// Let our earliest response win
			if (this.minResponseTime <= newMinResponseTime) return;
			this.minResponseTime = newMinResponseTime;

			var unix = DateUtils.DateTimeToUnixMs(DateTime.UtcNow);
			var oldOffset = this.serverTimeMsOffset;
			// Example: a server time of 1,000,500 ms against a local time of 1,000,000 ms gives
			// +500.
			this.serverTimeMsOffset = serverUnixUtcTime - unix;
			if (Math.Abs(oldOffset - this.serverTimeMsOffset) > (1000 * 1f))
			{
			}
		}

		public DateTime GetCurrentTime()
		{
			return LocalToServerTime(DateTime.UtcNow);
		}

	    public DateTime ServerToLocalTime(long serverTime)
	    {
	        return DateUtils.UnixMsToDateTime(serverTime).AddMilliseconds(-(this.serverTimeMsOffset + debugOffsetMs));
	    }

	    public DateTime LocalToServerTime(DateTime localTime)
		{
			var offset = this.serverTimeMsOffset + debugOffsetMs;
			if (offset == 0) return localTime;
			return localTime.AddMilliseconds(offset);
		}

		public DateTime ServerToLocalTime(DateTime serverTime)
		{
			var offset = this.serverTimeMsOffset + debugOffsetMs;
			if (offset == 0) return serverTime;
			return serverTime.AddMilliseconds(-offset);
		}

		public long GetCurrentTimeLongMs()
		{
			return DateUtils.DateTimeToUnixMs(GetCurrentTime());
		}

		public void AddDebugMinutes(int amount)
		{
			// Two minutes adds 120,000 ms to every later conversion.
			this.debugOffsetMs += amount * 60 * 1000;
		}

        public DateTime Now => GetCurrentTime();
	    public Int64 NowMs => GetCurrentTimeLongMs();
    }
}
