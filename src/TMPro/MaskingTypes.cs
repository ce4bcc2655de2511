namespace TMPro
{
	// Token: 0x0200002F RID: 47
	public enum MaskingTypes
	{
		// Token: 0x04000119 RID: 281
		MaskOff,
		// Token: 0x0400011A RID: 282
		MaskHard,
		// Token: 0x0400011B RID: 283
		MaskSoft
	}
}
