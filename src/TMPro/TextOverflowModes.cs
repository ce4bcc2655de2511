namespace TMPro
{
	// Token: 0x02000033 RID: 51
	public enum TextOverflowModes
	{
		// Token: 0x0400012D RID: 301
		Overflow,
		// Token: 0x0400012E RID: 302
		Ellipsis,
		// Token: 0x0400012F RID: 303
		Masking,
		// Token: 0x04000130 RID: 304
		Truncate,
		// Token: 0x04000131 RID: 305
		ScrollRect,
		// Token: 0x04000132 RID: 306
		Page
	}
}
