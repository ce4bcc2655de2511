using System;

namespace common
{
	/// <summary>
	/// Sine and cosine of whole degrees, scaled by 1000 (GameConfigConstants.PositionAccuracy) and
	/// rounded, from a table built once, so that every client turns positions alike.
	/// </summary>
	public class DegreeUtils
	{
		/// <summary>
		/// GameConfigConstants.PositionAccuracy.
		/// </summary>
		private const int PositionAccuracy = 1000;

		private static DegreeUtils instance;

		private readonly long[] sinTable = new long[360];

		private DegreeUtils()
		{
			for (int i = 0; i < 360; i++)
			{
				sinTable[i] = (long)Math.Round(Math.Sin(i * Math.PI / 180.0) * PositionAccuracy);
			}
		}

		public static DegreeUtils GetInstance()
		{
			if (instance == null)
			{
				instance = new DegreeUtils();
			}
			return instance;
		}

		public long Sin(int degrees)
		{
			return sinTable[((degrees % 360) + 360) % 360];
		}

		public long Cos(int degrees)
		{
			return Sin(degrees + 90);
		}
	}
}
