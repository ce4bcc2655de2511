using System;

namespace common
{
	/// <summary>
	/// This class can be used for counting the lapsed time in millis. Total lapsed duration can be arbitrarilly long.
	/// 
	/// Use this class when you need a counter that can measure the amount of milliseconds that took from a starting point to an ending point.
	/// </summary>
	public class LapsedTimeCounter
	{
		/// <summary>
		/// The default constructor leaves startTime at DateTime.MinValue until StartAt is called.
		/// </summary>
		DateTime startTime;

		public LapsedTimeCounter()
		{
		}


		public LapsedTimeCounter (DateTime startTime)
		{
			this.startTime = startTime;
		}

		public void StartAt(DateTime startTime)
		{
			this.startTime = startTime;
		}

		public long CountLapsedTime(DateTime endTime)
		{
			return (long)(endTime - startTime).TotalMilliseconds;
		}
	}
}
