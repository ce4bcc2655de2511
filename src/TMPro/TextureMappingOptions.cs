namespace TMPro
{
    // Token: 0x0200002B RID: 43
    public enum TextureMappingOptions
    {
        // Token: 0x0400010F RID: 271
        Character,
        // Token: 0x04000110 RID: 272
        Line,
        // Token: 0x04000111 RID: 273
        Paragraph,
        // Token: 0x04000112 RID: 274
        MatchAspect
    }
}
