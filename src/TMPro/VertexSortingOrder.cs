namespace TMPro
{
    // Token: 0x02000026 RID: 38
    public enum VertexSortingOrder
    {
        // Token: 0x040000D4 RID: 212
        Normal,
        // Token: 0x040000D5 RID: 213
        Reverse,
        // Token: 0x040000D6 RID: 214
        Depth
    }
}
