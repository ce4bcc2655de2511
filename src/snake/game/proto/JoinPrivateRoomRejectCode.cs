namespace snake.game.proto
{
	// Token: 0x02000290 RID: 656
	public enum JoinPrivateRoomRejectCode
	{
		// Token: 0x04000BFA RID: 3066
		NotRejected,
		// Token: 0x04000BFB RID: 3067
		Full,
		// Token: 0x04000BFC RID: 3068
		NotFound,
		// Token: 0x04000BFD RID: 3069
		KickedOut,
		// Token: 0x04000BFE RID: 3070
		InvalidPrivateRoom,
		// Token: 0x04000BFF RID: 3071
		NotUnlocked
	}
}
