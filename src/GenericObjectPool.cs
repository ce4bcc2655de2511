using System.Collections.Generic;

/// <summary>
/// Objects kept per key for reuse: Borrow takes a returned object of the key or makes one with
/// the given constructor; Return gives it back.
/// </summary>
public class GenericObjectPool<K, V>
{
	public delegate V CreateObject();

	private readonly Dictionary<K, Stack<V>> freeObjects = new Dictionary<K, Stack<V>>();

	public V Borrow(K key, CreateObject constructor)
	{
		Stack<V> free;
		if (freeObjects.TryGetValue(key, out free) && free.Count > 0)
		{
			return free.Pop();
		}
		return constructor();
	}

	public void Return(K key, V value)
	{
		Stack<V> free;
		if (!freeObjects.TryGetValue(key, out free))
		{
			free = new Stack<V>();
			freeObjects[key] = free;
		}
		free.Push(value);
	}
}
