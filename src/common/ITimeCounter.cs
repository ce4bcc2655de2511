namespace common
{
	// Token: 0x0200016A RID: 362
	public interface ITimeCounter
	{
		// Token: 0x0600055E RID: 1374
		void Start();

		// Token: 0x0600055F RID: 1375
		long Stop();
	}
}
