using snake.gameconfig;
using UnityEngine;

/// <summary>
/// Follows an aimed projectile's flight from a shooter's view to a target's view: the flight
/// starts where the shooter stands now, heads for where the target stands now, and ends early when
/// either view is gone.
/// </summary>
public class ProjectileShootListener
{
	public readonly float projectileScaleFactor;
	private readonly Transform start;
	private readonly Transform target;

	public bool isTravelling { get; private set; }

	public ProjectileShootListener(Transform start, Transform target, float projectileScaleFactor)
	{
		this.start = start;
		this.target = target;
		this.projectileScaleFactor = projectileScaleFactor;
		isTravelling = true;
	}

	public bool HasStartPosition()
	{
		return start != null;
	}

	public Vector3 GetStartPosition()
	{
		return start.position;
	}

	public LongPosition GetDestination()
	{
		return target != null ? new LongPosition(target.position) : null;
	}

	public void EndProjectileTravelling()
	{
		isTravelling = false;
	}
}
