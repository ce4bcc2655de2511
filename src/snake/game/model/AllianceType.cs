namespace snake.game.model
{
    // Token: 0x02000288 RID: 648
    public enum AllianceType
    {
        // Token: 0x04000B8F RID: 2959
        Open,
        // Token: 0x04000B90 RID: 2960
        Private
    }
}
