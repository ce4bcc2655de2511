namespace snake.game.proto
{
	// Token: 0x0200027F RID: 639
	public enum AttachGameCenterStatus
	{
		// Token: 0x04000B3E RID: 2878
		Attached,
		// Token: 0x04000B3F RID: 2879
		GameCenterAccountAlreadyUsed,
		// Token: 0x04000B40 RID: 2880
		GameAccountAlreadyUsed
	}
}
