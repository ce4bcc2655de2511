namespace snake.game.proto
{
	// Token: 0x0200028C RID: 652
	public enum GetAllianceRespStatus
	{
		// Token: 0x04000BE8 RID: 3048
		NoError,
		// Token: 0x04000BE9 RID: 3049
		PlayerNoLongerBelongsToAlliance
	}
}
