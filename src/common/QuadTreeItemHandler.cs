namespace common
{
    // Token: 0x0200000E RID: 14
    public interface QuadTreeItemHandler<T>
    {
        // Token: 0x060000A1 RID: 161
        bool ApplyFoundItem(QuadTreeHandlerContext<T> context);
    }
}
