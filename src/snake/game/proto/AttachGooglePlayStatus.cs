namespace snake.game.proto
{
    // Token: 0x02000280 RID: 640
    public enum AttachGooglePlayStatus
    {
        // Token: 0x04000B42 RID: 2882
        Attached,
        // Token: 0x04000B43 RID: 2883
        GooglePlayAccountAlreadyUsed,
        // Token: 0x04000B44 RID: 2884
        GameAccountAlreadyUsed
    }
}
