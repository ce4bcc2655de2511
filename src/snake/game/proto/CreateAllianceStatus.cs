namespace snake.game.proto
{
    // Token: 0x02000286 RID: 646
    public enum CreateAllianceStatus
    {
        // Token: 0x04000B82 RID: 2946
        Success,
        // Token: 0x04000B83 RID: 2947
        NoEnoughPremium,
        // Token: 0x04000B84 RID: 2948
        FeatureDisabled,
        // Token: 0x04000B85 RID: 2949
        InvalidName,
        // Token: 0x04000B86 RID: 2950
        UnknownError = 10
    }
}
