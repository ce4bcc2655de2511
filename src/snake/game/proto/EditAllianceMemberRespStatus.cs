namespace snake.game.proto
{
    // Token: 0x02000288 RID: 648
    public enum EditAllianceMemberRespStatus
    {
        // Token: 0x04000B93 RID: 2963
        NoError,
        // Token: 0x04000B94 RID: 2964
        MemberBeingEdited,
        // Token: 0x04000B95 RID: 2965
        InvalidRank,
        // Token: 0x04000B96 RID: 2966
        InvalidMembership
    }
}
