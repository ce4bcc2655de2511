namespace snake.game.proto
{
    // Token: 0x02000283 RID: 643
    public enum ChangeAllianceIconErrorStatus
    {
        // Token: 0x04000B4C RID: 2892
        NotTheAllianceLeader
    }
}
