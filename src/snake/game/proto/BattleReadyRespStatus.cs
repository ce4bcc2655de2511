namespace snake.game.proto
{
    // Token: 0x02000281 RID: 641
    public enum BattleReadyRespStatus
    {
        // Token: 0x04000B46 RID: 2886
        NoError,
        // Token: 0x04000B47 RID: 2887
        Timeout
    }
}
