namespace common
{
	// Token: 0x0200001C RID: 28
	public interface NGTreeListener
	{
		// Token: 0x0600009E RID: 158
		void OnRemovedItem(NGQuadTreeItem item);
	}
}
