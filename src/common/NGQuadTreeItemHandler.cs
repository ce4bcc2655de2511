namespace common
{
	// Token: 0x02000019 RID: 25
	public interface NGQuadTreeItemHandler<T>
	{
		// Token: 0x06000095 RID: 149
		bool ApplyFoundItem(T context, NGQuadTreeItem item);
	}
}
