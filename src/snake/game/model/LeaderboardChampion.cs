namespace snake.game.model
{
	// Token: 0x0200029E RID: 670
	public enum LeaderboardChampion
	{
		// Token: 0x04000CBA RID: 3258
		None,
		// Token: 0x04000CBB RID: 3259
		HallOfFameFirst,
		// Token: 0x04000CBC RID: 3260
		HallOfFameSecond,
		// Token: 0x04000CBD RID: 3261
		HallOfFameThird,
		// Token: 0x04000CBE RID: 3262
		LastLeagueSeasonFirst,
		// Token: 0x04000CBF RID: 3263
		LastLeagueSeasonSecond,
		// Token: 0x04000CC0 RID: 3264
		LastLeagueSeasonThird
	}
}
