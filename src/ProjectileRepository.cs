/// <summary>
/// The battle's projectile objects, pooled by prefab name (a projectile is free again once
/// deactivated).
/// </summary>
public class ProjectileRepository
{
	public readonly ObjectPool<string> pool = new ObjectPool<string>();
}
