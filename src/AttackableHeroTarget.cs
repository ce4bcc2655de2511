using snake.model;

/// <summary>
/// A collidable that stands for a hero that can be attacked (a snake's hero or a tower).
/// </summary>
public interface AttackableHeroTarget
{
	HeroTO GetHeroTO(BattleProcessContext context);
}
