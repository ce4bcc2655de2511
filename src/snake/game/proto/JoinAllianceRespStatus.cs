namespace snake.game.proto
{
	// Token: 0x0200028E RID: 654
	public enum JoinAllianceRespStatus
	{
		// Token: 0x04000BEF RID: 3055
		NoError,
		// Token: 0x04000BF0 RID: 3056
		AllianceFull,
		// Token: 0x04000BF1 RID: 3057
		NotEnoughTrophies,
		// Token: 0x04000BF2 RID: 3058
		AllianceIsPrivate,
		// Token: 0x04000BF3 RID: 3059
		MultipleJoinsAtSameTime,
		// Token: 0x04000BF4 RID: 3060
		InAnotherAlliance,
		// Token: 0x04000BF5 RID: 3061
		AllianceIsClosed
	}
}
