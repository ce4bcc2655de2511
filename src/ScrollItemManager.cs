using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps a list of scroll items at a wanted count: items beyond it are hidden and kept for reuse,
/// and missing ones come from the hidden ones first, then from the factory.
/// </summary>
public class ScrollItemManager<T> where T : Component
{
	private List<T> hiddenItems = new List<T>();

	public void GetScrollItems(List<T> scrollItems, int count, Func<T> createItem)
	{
		while (scrollItems.Count > count)
		{
			T item = scrollItems[scrollItems.Count - 1];
			scrollItems.RemoveAt(scrollItems.Count - 1);
			item.gameObject.SetActive(false);
			hiddenItems.Add(item);
		}
		while (scrollItems.Count < count)
		{
			T item;
			if (hiddenItems.Count > 0)
			{
				item = hiddenItems[hiddenItems.Count - 1];
				hiddenItems.RemoveAt(hiddenItems.Count - 1);
			}
			else
			{
				item = createItem();
			}
			item.gameObject.SetActive(true);
			scrollItems.Add(item);
		}
	}
}
