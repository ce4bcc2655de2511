namespace common
{
	/// <summary>
	/// Item of an NGQuadTree. Removing it from the tree tells the tree's listener.
	/// </summary>
	public abstract class NGQuadTreeItem
	{
		public Rectangle bound;
		internal NGQuadTree parentNode;

		public abstract string GetNGItemId();

		public virtual void DestroyFromCollision()
		{
			if (parentNode != null)
			{
				parentNode.Remove(this);
			}
		}
	}
}
