namespace snake.game.proto
{
	// Token: 0x02000293 RID: 659
	public enum PlayGatchaErrorStatus
	{
		// Token: 0x04000C04 RID: 3076
		FailedToUpdateAllianceIcons
	}
}
