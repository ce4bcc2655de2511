using UnityEngine;

/// <summary>
/// The battle's effect objects, pooled by effect name.
/// </summary>
public class VFXRepository
{
	public readonly GenericObjectPool<string, GameObject> pool = new GenericObjectPool<string, GameObject>();
}
