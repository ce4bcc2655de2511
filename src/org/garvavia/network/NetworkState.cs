namespace org.garvavia.network
{
    // Token: 0x02000135 RID: 309
    public enum NetworkState
    {
        // Token: 0x04000072 RID: 114
        NotConnected,
        // Token: 0x04000073 RID: 115
        Connecting,
        // Token: 0x04000074 RID: 116
        ConnectingResponded,
        // Token: 0x04000075 RID: 117
        Connected,
        // Token: 0x04000076 RID: 118
        Closed
    }
}
