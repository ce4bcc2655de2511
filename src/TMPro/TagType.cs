namespace TMPro
{
    // Token: 0x02000041 RID: 65
    public enum TagType
    {
        // Token: 0x04000183 RID: 387
        None,
        // Token: 0x04000184 RID: 388
        NumericalValue,
        // Token: 0x04000185 RID: 389
        StringValue,
        // Token: 0x04000186 RID: 390
        ColorValue = 4
    }
}
