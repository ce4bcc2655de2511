namespace gateway.proto
{
    // Token: 0x020000A2 RID: 162
    public enum GatewayStatus
    {
        // Token: 0x0400025B RID: 603
        GW_OK,
        // Token: 0x0400025C RID: 604
        GW_ERROR = 2,
        // Token: 0x0400025D RID: 605
        GW_WAIT_AND_RETRY,
        // Token: 0x0400025E RID: 606
        GW_UNDER_MAINTENANCE,
        // Token: 0x0400025F RID: 607
        GW_FORCED_UPGRADE_REQUIRED,
        // Token: 0x04000260 RID: 608
        GW_ACCESS_DENIED,
        // Token: 0x04000261 RID: 609
        GW_NO_HTTP_RESPONSE = 10,
        // Token: 0x04000262 RID: 610
        GW_REDIRECT,
        // Token: 0x04000263 RID: 611
        UNUSED12,
        // Token: 0x04000264 RID: 612
        UNUSED13
    }
}
