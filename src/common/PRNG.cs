namespace common
{
	// Token: 0x02000188 RID: 392
	public interface PRNG
	{
		// Token: 0x06000699 RID: 1689
		int GetInRange(int min, int max);

		// Token: 0x0600069A RID: 1690
		int GetRandom();

		// Token: 0x0600069B RID: 1691
		void Seed(uint seed);
	}
}
