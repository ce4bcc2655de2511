namespace common
{
	// Token: 0x0200016C RID: 364
	public interface ClockTime
	{
		// Token: 0x06000560 RID: 1376
		long GetCurrentTimeLongMs();
	}
}
