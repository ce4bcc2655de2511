namespace common
{
    // Token: 0x02000010 RID: 16
    public interface QuadTreePredicate<T>
    {
        // Token: 0x060000A8 RID: 168
        bool IsElementValid(QuadTreeItem<T> itemToHandle);
    }
}
