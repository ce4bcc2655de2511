namespace snake.game.proto
{
    // Token: 0x02000282 RID: 642
    public enum CancelJoinPrivateAllianceRequestRespStatus
    {
        // Token: 0x04000B49 RID: 2889
        NoError,
        // Token: 0x04000B4A RID: 2890
        NoAllianceRequestPending
    }
}
