namespace TMPro
{
    // Token: 0x02000019 RID: 25
    public enum CaretPosition
    {
        // Token: 0x04000068 RID: 104
        None,
        // Token: 0x04000069 RID: 105
        Left,
        // Token: 0x0400006A RID: 106
        Right
    }
}
