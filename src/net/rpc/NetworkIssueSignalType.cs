namespace net.rpc
{
    // Token: 0x0200013E RID: 318
    public enum NetworkIssueSignalType
    {
        // Token: 0x04000071 RID: 113
        NoIssue,
        // Token: 0x04000072 RID: 114
        Sending,
        // Token: 0x04000073 RID: 115
        Receiving,
        // Token: 0x04000074 RID: 116
        Connecting,
        // Token: 0x04000075 RID: 117
        FlushDelay,
        // Token: 0x04000076 RID: 118
        Reconnecting
    }
}
