namespace common
{
	// Token: 0x0200001B RID: 27
	public interface NGQuadTreePredicate
	{
		// Token: 0x0600009B RID: 155
		bool IsElementValid(NGQuadTreeItem item);
	}
}
