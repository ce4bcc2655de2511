namespace TMPro
{
	// Token: 0x02000030 RID: 48
	public enum TagUnits
	{
		// Token: 0x0400011D RID: 285
		Pixels,
		// Token: 0x0400011E RID: 286
		FontUnits,
		// Token: 0x0400011F RID: 287
		Percentage
	}
}
