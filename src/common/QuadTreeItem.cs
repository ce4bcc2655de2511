namespace common
{
	/// <summary>
	/// Item of a QuadTree: its bound places it in the tree, and parentQuadTreeNodes is the node
	/// that holds it (null while it is not in a tree).
	/// </summary>
	public abstract class QuadTreeItem<T>
	{
		public Rectangle bound;
		public QuadTree<T> parentQuadTreeNodes;

		public virtual void DestroyFromCollision()
		{
			if (parentQuadTreeNodes != null)
			{
				parentQuadTreeNodes.Remove(this);
			}
		}
	}
}
