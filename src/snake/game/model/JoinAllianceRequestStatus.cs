namespace snake.game.model
{
	// Token: 0x0200029D RID: 669
	public enum JoinAllianceRequestStatus
	{
		// Token: 0x04000CB6 RID: 3254
		Pending,
		// Token: 0x04000CB7 RID: 3255
		Accepted,
		// Token: 0x04000CB8 RID: 3256
		Cancelled
	}
}
