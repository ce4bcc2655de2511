namespace gateway.proto
{
    // Token: 0x020000A6 RID: 166
    public enum Platform
    {
        // Token: 0x0400027D RID: 637
        NA,
        // Token: 0x0400027E RID: 638
        IOS,
        // Token: 0x0400027F RID: 639
        ANDROID,
        // Token: 0x04000280 RID: 640
        WEB,
        // Token: 0x04000281 RID: 641
        WINDOWS_PHONE,
        // Token: 0x04000282 RID: 642
        UNUSED5,
        // Token: 0x04000283 RID: 643
        UNUSED6
    }
}
