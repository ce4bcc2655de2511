namespace gateway.proto
{
    // Token: 0x020000A7 RID: 167
    public enum GatewayResponeType
    {
        // Token: 0x04000279 RID: 633
        Unknown,
        // Token: 0x0400027A RID: 634
        ReceiveConfirm = 11,
        // Token: 0x0400027B RID: 635
        ServerDataPush
    }
}
