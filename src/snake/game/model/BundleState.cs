namespace snake.game.model
{
	// Token: 0x02000297 RID: 663
	public enum BundleState
	{
		// Token: 0x04000C49 RID: 3145
		Unavailable,
		// Token: 0x04000C4A RID: 3146
		Available,
		// Token: 0x04000C4B RID: 3147
		Purchased,
		// Token: 0x04000C4C RID: 3148
		Complete
	}
}
