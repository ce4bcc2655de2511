/*
 * Serializable holder for one long timestamp value sent with a request.
 */
using System;

namespace common
{
	[Serializable]
	public class RequestTime
	{
		public long timestamp;
	}
}
