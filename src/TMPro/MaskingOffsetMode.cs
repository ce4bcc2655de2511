namespace TMPro
{
    // Token: 0x02000019 RID: 25
    public enum MaskingOffsetMode
    {
        // Token: 0x0400006A RID: 106
        Percentage,
        // Token: 0x0400006B RID: 107
        Pixel
    }
}
