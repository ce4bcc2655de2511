namespace gateway.proto
{
    // Token: 0x020000A5 RID: 165
    public enum GatewayRequestType
    {
        // Token: 0x04000272 RID: 626
        Unknown,
        // Token: 0x04000273 RID: 627
        Ping = 2,
        // Token: 0x04000274 RID: 628
        Pong,
        // Token: 0x04000275 RID: 629
        Echo,
        // Token: 0x04000276 RID: 630
        SendData = 10
    }
}
