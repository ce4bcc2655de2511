namespace snake.game.proto
{
    // Token: 0x0200027E RID: 638
    public enum AttachFacebookStatus
    {
        // Token: 0x04000B3A RID: 2874
        Attached,
        // Token: 0x04000B3B RID: 2875
        FacebookAccountAlreadyUsed,
        // Token: 0x04000B3C RID: 2876
        GameAccountAlreadyUsed
    }
}
