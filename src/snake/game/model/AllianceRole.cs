namespace snake.game.model
{
	// Token: 0x02000287 RID: 647
	public enum AllianceRole
	{
		// Token: 0x06000D84 RID: 3460
		Member,
		// Token: 0x06000D85 RID: 3461
		Lord,
		// Token: 0x06000D86 RID: 3462
		Owner
	}
}
