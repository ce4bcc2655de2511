namespace snake.game.proto
{
	// Token: 0x02000298 RID: 664
	public enum PrivateRoomType
	{
		// Token: 0x04000C4A RID: 3146
		Friendly,
		// Token: 0x04000C4B RID: 3147
		Ranked
	}
}
