namespace snake.game.proto
{
	// Token: 0x02000284 RID: 644
	public enum ChangePlayerNameRespStatus
	{
		// Token: 0x04000B4E RID: 2894
		NoError,
		// Token: 0x04000B4F RID: 2895
		InvalidName,
		// Token: 0x04000B50 RID: 2896
		Failure
	}
}
