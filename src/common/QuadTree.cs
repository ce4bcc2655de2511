using System.Collections.Generic;

namespace common
{
	/// <summary>
	/// Region quadtree of items with rectangular bounds. An item lives in the deepest node whose
	/// area holds its whole bound; a node splits into four once it holds more than maxObjects
	/// items, down to maxLevels.
	/// </summary>
	public class QuadTree<T>
	{
		private readonly int level;
		private readonly Rectangle bounds;
		private readonly int maxObjects;
		private readonly int maxLevels;
		private readonly int capacity;
		private readonly List<QuadTreeItem<T>> objects;
		private QuadTree<T>[] nodes;

		public QuadTree(int level, Rectangle bounds, int maxObjects, int maxLevels, int capacity)
		{
			this.level = level;
			this.bounds = bounds;
			this.maxObjects = maxObjects;
			this.maxLevels = maxLevels;
			this.capacity = capacity;
			objects = new List<QuadTreeItem<T>>(capacity);
		}

		public void Insert(QuadTreeItem<T> item)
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
			item.parentQuadTreeNodes = this;

			if (nodes == null && objects.Count > maxObjects && level < maxLevels)
			{
				Split();
			}
		}

		private void Split()
		{
			Rectangle[] areas = QuadTreeArea.Quarters(bounds);
			nodes = new QuadTree<T>[4];
			for (int i = 0; i < 4; i++)
			{
				nodes[i] = new QuadTree<T>(level + 1, areas[i], maxObjects, maxLevels, capacity);
			}

			List<QuadTreeItem<T>> held = new List<QuadTreeItem<T>>(objects);
			objects.Clear();
			for (int i = 0; i < held.Count; i++)
			{
				Insert(held[i]);
			}
		}

		/// <summary>
		/// Takes the item out of this node; it is then in no tree.
		/// </summary>
		public void Remove(QuadTreeItem<T> item)
		{
			if (objects.Remove(item))
			{
				item.parentQuadTreeNodes = null;
			}
		}

		/// <summary>
		/// Adds every item whose bound intersects the shape.
		/// </summary>
		public void Retrieve(Shape shape, List<T> found)
		{
			for (int i = 0; i < objects.Count; i++)
			{
				if (objects[i].bound.Intersects(shape))
				{
					found.Add((T)(object)objects[i]);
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
		/// The first item intersecting the shape that the predicate accepts, or default.
		/// </summary>
		public T RetrieveFirst(Shape shape, QuadTreePredicate<T> predicate)
		{
			List<T> found = new List<T>(capacity);
			Retrieve(shape, found);
			for (int i = 0; i < found.Count; i++)
			{
				if (predicate.IsElementValid((QuadTreeItem<T>)(object)found[i]))
				{
					return found[i];
				}
			}
			return default(T);
		}

		/// <summary>
		/// Hands each item intersecting the shape to the handler through the context, until the
		/// handler returns false. Items removed by an earlier call are skipped.
		/// </summary>
		public void Process(Shape shape, QuadTreeItemHandler<T> handler, QuadTreeHandlerContext<T> context)
		{
			List<T> found = new List<T>(capacity);
			Retrieve(shape, found);
			for (int i = 0; i < found.Count; i++)
			{
				QuadTreeItem<T> item = (QuadTreeItem<T>)(object)found[i];
				if (item.parentQuadTreeNodes == null)
				{
					continue;
				}
				context.SetItem(item);
				if (!handler.ApplyFoundItem(context))
				{
					return;
				}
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

	/// <summary>
	/// Area arithmetic shared by QuadTree and NGQuadTree.
	/// </summary>
	internal static class QuadTreeArea
	{
		/// <summary>
		/// The four quarters of the area: top-right, top-left, bottom-left, bottom-right.
		/// </summary>
		internal static Rectangle[] Quarters(Rectangle area)
		{
			long halfWidth = area.width / 2;
			long halfHeight = area.height / 2;
			long restWidth = area.width - halfWidth;
			long restHeight = area.height - halfHeight;
			long midX = area.x + halfWidth;
			long midY = area.y + halfHeight;
			return new Rectangle[] {
				new Rectangle(midX, midY, restWidth, restHeight),
				new Rectangle(area.x, midY, halfWidth, restHeight),
				new Rectangle(area.x, area.y, halfWidth, halfHeight),
				new Rectangle(midX, area.y, restWidth, halfHeight)
			};
		}

		/// <summary>
		/// Index of the quarter of area that holds the whole bound, or -1.
		/// </summary>
		internal static int ChildIndex(Rectangle area, Rectangle bound)
		{
			Rectangle[] quarters = Quarters(area);
			for (int i = 0; i < quarters.Length; i++)
			{
				Rectangle quarter = quarters[i];
				if (bound.x >= quarter.x && bound.y >= quarter.y
				    && bound.x + bound.width <= quarter.x + quarter.width
				    && bound.y + bound.height <= quarter.y + quarter.height)
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// Whether the shape's bounding box meets the area, edges included.
		/// </summary>
		internal static bool Overlaps(Rectangle area, Shape shape)
		{
			return shape.minX <= area.x + area.width && shape.minX + shape.width >= area.x
				&& shape.minY <= area.y + area.height && shape.minY + shape.height >= area.y;
		}
	}
}
