using System.Collections.Generic;

namespace common
{
	/// <summary>
	/// Region quadtree of NGQuadTreeItems, like QuadTree, that tells its listener of every item
	/// removed from it. A node splits once it holds more than capacity items, down to maxLevels.
	/// </summary>
	public class NGQuadTree
	{
		private readonly int level;
		private readonly Rectangle bounds;
		private readonly NGTreeListener listener;
		private readonly int maxLevels;
		private readonly int capacity;
		private readonly List<NGQuadTreeItem> objects;
		private NGQuadTree[] nodes;

		public NGQuadTree(int level, Rectangle bounds, NGTreeListener listener, int maxLevels, int capacity)
		{
			this.level = level;
			this.bounds = bounds;
			this.listener = listener;
			this.maxLevels = maxLevels;
			this.capacity = capacity;
			objects = new List<NGQuadTreeItem>(capacity);
		}

		public void Insert(NGQuadTreeItem item)
		{
			if (nodes != null)
			{
				int index = QuadTreeArea.ChildIndex(bounds, item.bound);
				if (index >= 0)
				{
					nodes[index].Insert(item);
					return;
				}
			}

			objects.Add(item);
			item.parentNode = this;

			if (nodes == null && objects.Count > capacity && level < maxLevels)
			{
				Split();
			}
		}

		private void Split()
		{
			Rectangle[] areas = QuadTreeArea.Quarters(bounds);
			nodes = new NGQuadTree[4];
			for (int i = 0; i < 4; i++)
			{
				nodes[i] = new NGQuadTree(level + 1, areas[i], listener, maxLevels, capacity);
			}

			List<NGQuadTreeItem> held = new List<NGQuadTreeItem>(objects);
			objects.Clear();
			for (int i = 0; i < held.Count; i++)
			{
				Insert(held[i]);
			}
		}

		internal void Remove(NGQuadTreeItem item)
		{
			if (objects.Remove(item))
			{
				item.parentNode = null;
				if (listener != null)
				{
					listener.OnRemovedItem(item);
				}
			}
		}

		/// <summary>
		/// Adds every item whose bound intersects the shape.
		/// </summary>
		public void Retrieve(Shape shape, List<NGQuadTreeItem> found)
		{
			for (int i = 0; i < objects.Count; i++)
			{
				if (objects[i].bound.Intersects(shape))
				{
					found.Add(objects[i]);
				}
			}
			if (nodes == null)
			{
				return;
			}
			for (int i = 0; i < nodes.Length; i++)
			{
				if (QuadTreeArea.Overlaps(nodes[i].bounds, shape))
				{
					nodes[i].Retrieve(shape, found);
				}
			}
		}

		/// <summary>
		/// The first item intersecting the shape that the predicate accepts, or null.
		/// </summary>
		public NGQuadTreeItem RetrieveFirst(Shape shape, NGQuadTreePredicate predicate)
		{
			List<NGQuadTreeItem> found = new List<NGQuadTreeItem>(capacity);
			Retrieve(shape, found);
			for (int i = 0; i < found.Count; i++)
			{
				if (predicate.IsElementValid(found[i]))
				{
					return found[i];
				}
			}
			return null;
		}

		/// <summary>
		/// Hands each item intersecting the shape to the handler until it returns false. Items
		/// removed by an earlier call are skipped.
		/// </summary>
		public void Process<T>(Shape shape, NGQuadTreeItemHandler<T> handler, T context)
		{
			List<NGQuadTreeItem> found = new List<NGQuadTreeItem>(capacity);
			Retrieve(shape, found);
			for (int i = 0; i < found.Count; i++)
			{
				if (found[i].parentNode == null)
				{
					continue;
				}
				if (!handler.ApplyFoundItem(context, found[i]))
				{
					return;
				}
			}
		}

		/// <summary>
		/// Empties the tree without telling the listener.
		/// </summary>
		public void Clear()
		{
			for (int i = 0; i < objects.Count; i++)
			{
				objects[i].parentNode = null;
			}
			objects.Clear();
			if (nodes != null)
			{
				for (int i = 0; i < nodes.Length; i++)
				{
					nodes[i].Clear();
				}
				nodes = null;
			}
		}

		public int TotalItemCount()
		{
			int count = objects.Count;
			if (nodes != null)
			{
				for (int i = 0; i < nodes.Length; i++)
				{
					count += nodes[i].TotalItemCount();
				}
			}
			return count;
		}
	}
}
