namespace protobuf
{
	// Token: 0x02000182 RID: 386
	public static class Constants
	{
		// Token: 0x03000332 RID: 818
		public const int MAX_FIELD_NUMBER = 1000000;

		// Token: 0x03000333 RID: 819
		public const int INHERITANCE_TYPE = 999999;

		// Token: 0x03000334 RID: 820
		public const int INHERITANCE_BYTES = 999998;
	}
}
