/*
 * Context for projectile hits: no snake is passed to the base, and hasCollided starts false for
 * handlers to set.
 */
using snake.model;

public class ProjectileCollidableContext : CollidableContext
{
    public readonly ProjectileTO projectile;

    public bool hasCollided;

    public ProjectileCollidableContext(ProjectileTO projectile, BattleProcessContext context) : base(null, context) {
        this.projectile = projectile;
        hasCollided = false;
    }
}
