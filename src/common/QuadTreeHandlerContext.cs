namespace common
{
    // Token: 0x0200000D RID: 13
    public interface QuadTreeHandlerContext<T>
    {
        // Token: 0x0600009E RID: 158
        void SetItem(QuadTreeItem<T> itemToHandle);

        // Token: 0x0600009F RID: 159
        QuadTreeItem<T> GetItem();
    }
}
