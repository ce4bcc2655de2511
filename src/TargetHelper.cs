/*
 * Finds an enemy hero inside a box or a circle around a position. Both methods reset the shared
 * first-enemy predicate for the searching player. They then ask the hero collision repository for
 * the first matching item and return that item's hero record. They return null when nothing
 * matches or the item is not an attackable hero target.
 */
using common;
using snake.gameconfig;
using snake.model;

public static class TargetHelper
{
    public static HeroTO FindRandomEnemyInBox(BattleProcessContext context, int mappedPlayerId, LongPosition position, int affectAreaWidth, int affectAreaHeight)
    {
        BoundingBoxTO affectArea = new BoundingBoxTO(position, affectAreaWidth, affectAreaHeight);

        // The predicate object lives on the repository factory and is shared, so it is reset with
        // this player and context before each query.
        context.repositoryFactory.firstEnemyHeroPredicate.Reset(mappedPlayerId, context);
        NGQuadTreeItem item = context.heroesCollisionRepository.FindFirstCollision(affectArea, context.repositoryFactory.firstEnemyHeroPredicate);

        if (item == null)
        {
            return null;
        }

        AttackableHeroTarget attackableHero = item as AttackableHeroTarget;

        if (attackableHero == null)
        {
            return null;
        }

        // The hero record is resolved through the context rather than read from the collision
        // item.
        return attackableHero.GetHeroTO(context);
    }

    public static HeroTO FindRandomEnemyInCircle(BattleProcessContext context, int mappedPlayerId, LongPosition position, int radius)
    {
        BoundingCircleTO affectArea = new BoundingCircleTO(position, radius);

        context.repositoryFactory.firstEnemyHeroPredicate.Reset(mappedPlayerId, context);
        NGQuadTreeItem item = context.heroesCollisionRepository.FindFirstCollision(affectArea, context.repositoryFactory.firstEnemyHeroPredicate);

        if (item == null)
        {
            return null;
        }

        AttackableHeroTarget attackableHero = item as AttackableHeroTarget;

        if (attackableHero == null)
        {
            return null;
        }

        return attackableHero.GetHeroTO(context);
    }
}
