namespace snake.game.proto
{
	// Token: 0x0200028D RID: 653
	public enum GetBattleRespStatus
	{
		// Token: 0x04000BEB RID: 3051
		BattleStarted,
		// Token: 0x04000BEC RID: 3052
		BattleWaitingToStart,
		// Token: 0x04000BED RID: 3053
		FailedToGetBattle
	}
}
