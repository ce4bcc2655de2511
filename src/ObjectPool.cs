using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Game objects kept per key for reuse: an object is free again once it is deactivated; Get hands
/// out a free one of the key or, if none, one made by create.
/// </summary>
public class ObjectPool<T>
{
	private readonly Dictionary<T, List<GameObject>> objects = new Dictionary<T, List<GameObject>>();

	public GameObject Get(T key, Func<GameObject> create)
	{
		List<GameObject> keyObjects;
		if (!objects.TryGetValue(key, out keyObjects))
		{
			keyObjects = new List<GameObject>();
			objects[key] = keyObjects;
		}
		// Destroyed objects leave the pool.
		keyObjects.RemoveAll(o => o == null);
		foreach (GameObject pooled in keyObjects)
		{
			if (!pooled.activeSelf)
			{
				return pooled;
			}
		}
		GameObject created = create();
		keyObjects.Add(created);
		return created;
	}
}
