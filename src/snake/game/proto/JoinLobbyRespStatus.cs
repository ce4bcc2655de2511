namespace snake.game.proto
{
	// Token: 0x0200028F RID: 655
	public enum JoinLobbyRespStatus
	{
		// Token: 0x04000BF7 RID: 3063
		NoError,
		// Token: 0x04000BF8 RID: 3064
		ReadyInBattle
	}
}
